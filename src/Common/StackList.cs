using System.Collections.Generic;

namespace Zenvodor.XQuestARPG1.Common
{
    /// <summary>
    /// A list used as a stack: Push adds at the end, Pop takes the last one added.
    /// </summary>
    public class StackList<T> : List<T>
    {
        public void Push(T item)
        {
            Add(item);
        }

        public T Pop()
        {
            T item = this[Count - 1];
            RemoveAt(Count - 1);
            return item;
        }
    }
}
