/// <summary>
/// Track generator of the riding runner. ElementType says where on the track an element may
/// stand (an obstacle's obstacleAreaType).
/// </summary>
public class ElementsGeneratorCS
{
    public enum ElementType { SingleLaneObstacle, MultiLaneObstacle }
}
