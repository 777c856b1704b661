/*
 * Serves as the game's quest catalogue: GetQuestInfo turns a quest id into a newly built QuestInfo
 * whose title, task descriptions and dialogue lines are read from XQuestsRes string resources
 * during the call. Control goes through one large switch that sets the quest's fields and appends
 * its tasks in play order, then through a shared pass that sets each line's speaker name from
 * GetCharsNames() and writes the current hero's name, read from XQContext.Hero, into the line
 * text. Resources and the hero are both read inside the call, so a result shows the language and
 * hero of that moment, and a caller needs a new call to see later changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine.UI;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Engine
{
    public partial class QuestsHelper
    {
        /// <summary>
        /// Builds a new QuestInfo on every call and keeps nothing between calls, so changing the
        /// returned quest or its tasks never affects a later call. An id that matches no case is
        /// not an error: the result has only Id set, no task is added, and the name pass below has
        /// nothing to process.
        /// </summary>
        public static QuestInfo GetQuestInfo(string questId)
        {
            // One variable holds the task being built. Each block has to end with
            // qi.Tasks.Add(qti) before the next new QuestTaskInfo, or the finished task is dropped
            // without notice.
            QuestTaskInfo qti = null;
            // The switch adds to qi.Tasks, and each task adds to qti.Lines, right after
            // construction; no case creates these lists itself, so both are expected to exist once
            // the objects are built. The name pass after the switch also walks qi.Tasks, including
            // for ids that match no case.
            QuestInfo qi = new QuestInfo();
            // Every task takes its Id from this counter by post-increment, so tasks are numbered
            // 0, 1, 2 in the order they are built, and each Id equals the task's position among
            // the tasks added here. The counter restarts at 0 on each call, so an Id is unique
            // only within one quest.
            int id = 0;

            // Set before the switch so that an id matching no case still comes back carrying it. A
            // null questId also matches no case label, because there is neither a null case nor a
            // default, so it yields a result whose Id is null and to which no task was added.
            qi.Id = questId;
            // Matching is exact and case-sensitive on the whole id. The resource keys in every
            // case follow one pattern: the task with Id n takes its description from "<quest>_n"
            // and its dialogue from "<quest>_(n+1)_k", with k counting that task's lines from 0.
            // For example, in Q0_01P ReturnHome has Id 4, so its description is "Q0_01P_4" and its
            // lines are "Q0_01P_5_0" to "Q0_01P_5_6". The keys are literal strings, so inserting a
            // task in the middle shifts the Ids of later tasks but leaves their keys where they
            // were.
            switch (questId)
            {
                // Only quest in act 0 and the first by QuestSequence. It sets no NextQuestId.
                case "Q0_01P":
                    // ActNumber 0 is used only by this case. The other cases set 1 to 4, and they
                    // appear in act order, so the switch reads top to bottom as the play order of
                    // acts.
                    qi.ActNumber = 0;
                    // QuestNumber counts within an act and is not unique by itself: act 1 sets 3
                    // on both Q1_03S and Q1_03P, and act 3 goes from 5 straight to 9. Only the
                    // quest id and QuestSequence single out a quest.
                    qi.QuestNumber = 1;
                    // QuestSequence runs from 1 to 41 through the switch in case order, one value
                    // per quest across all acts. QuestNumber restarts with each act.
                    qi.QuestSequence = 1;
                    // LocationId is the quest's own place. Each task sets its own TaskLocationId,
                    // and the start task is often at the act's base rather than here.
                    qi.LocationId = "A0BASE";
                    // Primary is the type of every quest that sets NextQuestId. The other types
                    // used in this method are Side, Fight, HorseRiding and Mercenary, and none of
                    // them sets NextQuestId.
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    // Every case takes its title from the key made of the quest id plus "_title".
                    // The text is fetched from XQuestsRes on every call and not cached here, so
                    // the title always follows whatever the resources return at that moment.
                    qi.QuestTitle = XQuestsRes.GetString("Q0_01P_title");
                    // Each quest opens with a "Start" task that sets IsStartTask and carries
                    // dialogue but no description. Task descriptions begin with the next task.
                    qti = new QuestTaskInfo { Id = id++ };
                    // TaskCode strings repeat across quests, for example "Start", "Finish",
                    // "Kill", "Return", "Reward", "Fight1" and "KillMiniBoss", so a code names a
                    // step only together with its quest id. Within one quest no code appears
                    // twice.
                    qti.TaskCode = "Start";
                    // Every task in this method sets TaskLocationId, start tasks included. In
                    // Q0_01P all five tasks use "A0BASE", the same id as the quest's LocationId,
                    // so this quest never changes place.
                    qti.TaskLocationId = "A0BASE";
                    // Start task of the only act 0 quest.
                    qti.IsStartTask = true;
                    // Task Id 0 takes its dialogue from "Q0_01P_1_k": Id 0 plus 1 gives the prefix
                    // 1, and k runs from 0 to 3 for the four lines here. Only CharId is stored
                    // now; CharName is left for the name pass after the switch.
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH01", LineText = XQuestsRes.GetString("Q0_01P_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q0_01P_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH01", LineText = XQuestsRes.GetString("Q0_01P_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q0_01P_1_3") });
                    // Tasks end up in qi.Tasks in the order of these Add calls, and that is also
                    // the order of their Ids, so the index of any task in the list equals its Id.
                    // Reordering blocks reorders both at once.
                    qi.Tasks.Add(qti);
                    // Second task, Id 1. Its description key is "Q0_01P_1" while its lines use
                    // "Q0_01P_2_k", one step ahead, so the number 1 appears both as this
                    // description key and as the line prefix of task 0 above. The "_k" suffix
                    // keeps the two kinds of key apart.
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "TalkWithDad";
                    qti.TaskLocationId = "A0BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q0_01P_1");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = XQuestsRes.GetString("Q0_01P_2_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = XQuestsRes.GetString("Q0_01P_2_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = XQuestsRes.GetString("Q0_01P_2_2") });
                    // A task's lines may mix speakers freely and may repeat one speaker several
                    // times in a row; lines are stored in the order of these Add calls, which is
                    // the only order this method gives them.
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q0_01P_2_3") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // PickupWeapon, Id 2, has a description but adds no lines, so its Lines list
                    // stays as built and the name pass finds nothing to process for it.
                    qti.TaskCode = "PickupWeapon";
                    qti.TaskLocationId = "A0BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q0_01P_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // FindWood, Id 3, with description "Q0_01P_3". It is the only counter task of
                    // this quest and has no dialogue of its own.
                    qti.TaskCode = "FindWood";
                    qti.TaskLocationId = "A0BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q0_01P_3");
                    // Counter task: the target is ValueQuantity (5) of ValueItemType
                    // (QuestWoodLog). Counter tasks in this method always set both fields.
                    qti.TaskType = XQConsts.QuestTaskTypes.Counter;
                    qti.ValueQuantity = 5;
                    // ValueItemType names what is counted toward ValueQuantity. Elsewhere in this
                    // method a counter task can use ItemCardTypes.None instead, as in Q2_01P and
                    // Q2_03S, where the target is not tied to any item.
                    qti.ValueItemType = XQConsts.ItemCardTypes.QuestWoodLog;
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ReturnHome is Id 4, the fifth and last task, so Q0_01P ends with Ids 0 to 4
                    // and five entries in qi.Tasks.
                    qti.TaskCode = "ReturnHome";
                    qti.TaskLocationId = "A0BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q0_01P_4");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = XQuestsRes.GetString("Q0_01P_5_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH03", LineText = XQuestsRes.GetString("Q0_01P_5_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = XQuestsRes.GetString("Q0_01P_5_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q0_01P_5_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH03", LineText = XQuestsRes.GetString("Q0_01P_5_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q0_01P_5_5") });
                    // Seventh line of task 4: the prefix is 4 + 1 = 5 and k is 6, giving
                    // "Q0_01P_5_6". Adding a line at the end of this task would take "Q0_01P_5_7".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH02", LineText = XQuestsRes.GetString("Q0_01P_5_6") });
                    // The last task added sets IsFinal. Every case in this method ends with such a
                    // task.
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    // C# does not let a non-empty case section run into the next label, so every
                    // case has to end with a break once its last task is added; anything placed
                    // after the break would never run.
                    break;

                // First quest of act 1, QuestSequence 2. Cases are written in QuestSequence order,
                // so inserting a quest between two existing cases means renumbering QuestSequence
                // by hand on every later case.
                case "Q1_01P":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 1;
                    qi.QuestSequence = 2;
                    // "A1O1P1" is the id used by the tasks from ExploreCave onward, while the
                    // start task and EnterTheForest sit at "A1BASE" and FindCave at "A1O1".
                    // LocationId names the quest's own place, not where it begins.
                    qi.LocationId = "A1O1P1";
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    // Act 1 primary chain through NextQuestId: Q1_01P, Q1_03P, Q1_05P, Q1_07P,
                    // Q1_08H. Q1_08H sets no NextQuestId, so the chain stops there. Side, Fight
                    // and Mercenary quests never set NextQuestId here.
                    qi.NextQuestId = "Q1_03P";
                    qi.QuestTitle = XQuestsRes.GetString("Q1_01P_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    // The first task of every primary quest in this method sits at its act's base
                    // id: "A0BASE", "A1BASE", "A2BASE", "A3BASE" or "A4BASE".
                    qti.TaskLocationId = "A1BASE";
                    qti.IsStartTask = true;
                    // Five lines on task 0, keys "Q1_01P_1_0" to "Q1_01P_1_4", alternating between
                    // two speakers.
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_01P_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_01P_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_01P_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_01P_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_01P_1_4") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Id 1, description "Q1_01P_1". Tasks like this one, with no lines and no
                    // special fields, carry only a code, a location and a description.
                    qti.TaskCode = "EnterTheForest";
                    qti.TaskLocationId = "A1BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_01P_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Id 2, description "Q1_01P_2". TaskLocationId moves from "A1BASE" to "A1O1"
                    // here and on to "A1O1P1" at ExploreCave, Id 3.
                    qti.TaskCode = "FindCave";
                    qti.TaskLocationId = "A1O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_01P_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "ExploreCave";
                    qti.TaskLocationId = "A1O1P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_01P_3");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillSpider is Id 4: description "Q1_01P_4", lines "Q1_01P_5_0" to
                    // "Q1_01P_5_2". Lines are keyed by the task that holds them, so moving these
                    // lines to another task would also mean new keys to keep the n / n+1 pattern.
                    qti.TaskCode = "KillSpider";
                    qti.TaskLocationId = "A1O1P1";
                    // Boss and miniboss tasks set TaskSpecials.TeleportDisabled. The Side quest
                    // KillBoss tasks in Q2_03S and Q2_07S do not.
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q1_01P_4");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_01P_5_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_01P_5_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_01P_5_2") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ExitCave, Id 5, is the final task: description "Q1_01P_5", lines
                    // "Q1_01P_6_0" to "Q1_01P_6_2". Q1_01P therefore has six tasks, Ids 0 to 5.
                    qti.TaskCode = "ExitCave";
                    qti.TaskLocationId = "A1O1P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_01P_5");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_01P_6_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_01P_6_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_01P_6_2") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // First Side quest. Side quests here set no NextQuestId and share one shape: a
                // Start task with dialogue, one or more work tasks at the quest's own LocationId,
                // an exit task, and a final task back where the quest began.
                case "Q1_02S":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 2;
                    qi.QuestSequence = 3;
                    // The quest's LocationId "A1O1S1" is where KillCreatures and Exit take place;
                    // Start and Finish use "A1O1" instead.
                    qi.LocationId = "A1O1S1";
                    qi.QuestType = XQConsts.QuestTypes.Side;
                    qi.QuestTitle = XQuestsRes.GetString("Q1_02S_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1O1";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH05", LineText = XQuestsRes.GetString("Q1_02S_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_02S_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_02S_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH05", LineText = XQuestsRes.GetString("Q1_02S_1_3") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillCreatures, Id 1, description "Q1_02S_1". It is not a counter task, so no
                    // ValueQuantity or item type is set, and the method gives no number of
                    // creatures.
                    qti.TaskCode = "KillCreatures";
                    qti.TaskLocationId = "A1O1S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_02S_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Exit, Id 2, description "Q1_02S_2", no dialogue, still at "A1O1S1".
                    qti.TaskCode = "Exit";
                    qti.TaskLocationId = "A1O1S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_02S_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Finish";
                    // Finish returns to "A1O1", the same TaskLocationId as this quest's Start
                    // task. That holds for every Side and every Fight quest in this method.
                    qti.TaskLocationId = "A1O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_02S_3");
                    // Finish is Id 3, so its single line uses prefix 3 + 1 = 4, giving
                    // "Q1_02S_4_0". Q1_02S ends with four tasks, Ids 0 to 3.
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH05", LineText = XQuestsRes.GetString("Q1_02S_4_0") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Same shape as Q1_02S, with ClearHouse as the work task. Its case sits before
                // Q1_03P, matching QuestSequence 4 and 5.
                case "Q1_03S":
                    qi.ActNumber = 1;
                    // Q1_03P below also sets ActNumber 1 and QuestNumber 3, so this pair of
                    // numbers does not single out this quest; the quest id and QuestSequence do.
                    qi.QuestNumber = 3;
                    qi.QuestSequence = 4;
                    qi.LocationId = "A1O1S2";
                    qi.QuestType = XQConsts.QuestTypes.Side;
                    qi.QuestTitle = XQuestsRes.GetString("Q1_03S_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1O1";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH06", LineText = XQuestsRes.GetString("Q1_03S_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_03S_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_03S_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH06", LineText = XQuestsRes.GetString("Q1_03S_1_3") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ClearHouse, Id 1, at "A1O1S2", which is the quest's LocationId; description
                    // "Q1_03S_1".
                    qti.TaskCode = "ClearHouse";
                    qti.TaskLocationId = "A1O1S2";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03S_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Exit";
                    qti.TaskLocationId = "A1O1S2";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03S_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Finish";
                    qti.TaskLocationId = "A1O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03S_3");
                    // Finish, Id 3, one line "Q1_03S_4_0", back at "A1O1". The quest has four
                    // tasks.
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH06", LineText = XQuestsRes.GetString("Q1_03S_4_0") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Second act 1 primary quest and the longest of act 1: twelve tasks, Ids 0 to 11.
                case "Q1_03P":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 3;
                    qi.QuestSequence = 5;
                    // "A1O2P1" is the location of FindPlaceBomb and every task after it. Q1_04S
                    // starts and finishes there, and Q1_14M uses it as its LocationId.
                    qi.LocationId = "A1O2P1";
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    // Goes from Q1_03P to Q1_05P, skipping Q1_04S, which is a Side quest.
                    qi.NextQuestId = "Q1_05P";
                    qi.QuestTitle = XQuestsRes.GetString("Q1_03P_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsStartTask = true;
                    // Nine lines on the Start task, Id 0: "Q1_03P_1_0" to "Q1_03P_1_8".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_03P_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_03P_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_03P_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_03P_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_03P_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_03P_1_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_03P_1_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_03P_1_7") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_03P_1_8") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // EnterForest2, Id 1, description "Q1_03P_1", still at "A1BASE".
                    qti.TaskCode = "EnterForest2";
                    qti.TaskLocationId = "A1BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03P_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // FindDungeon, Id 2, at "A1O2", the same place FindGraveyard returns to at Id
                    // 7.
                    qti.TaskCode = "FindDungeon";
                    qti.TaskLocationId = "A1O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03P_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "ExploreDungeon";
                    // Task locations here go from "A1O2P1_0" to "A1O2P1" at FindPlaceBomb. Each
                    // suffix is a separate location id.
                    qti.TaskLocationId = "A1O2P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03P_3");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "KIllGhost";
                    qti.TaskLocationId = "A1O2P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03P_4");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // PickupBomb, Id 5, description "Q1_03P_5". It sets no counter or item type;
                    // nothing here records which item is picked up.
                    qti.TaskCode = "PickupBomb";
                    qti.TaskLocationId = "A1O2P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03P_5");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ExitDungeon, Id 6, is the last task at "A1O2P1_0"; Id 7 moves back out to
                    // "A1O2".
                    qti.TaskCode = "ExitDungeon";
                    qti.TaskLocationId = "A1O2P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03P_6");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // FindGraveyard, Id 7, description "Q1_03P_7".
                    qti.TaskCode = "FindGraveyard";
                    qti.TaskLocationId = "A1O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03P_7");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "FindPlaceBomb";
                    qti.TaskLocationId = "A1O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03P_8");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillGuardian is Id 9: description "Q1_03P_9", four lines "Q1_03P_10_0" to
                    // "Q1_03P_10_3".
                    qti.TaskCode = "KillGuardian";
                    qti.TaskLocationId = "A1O2P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03P_9");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_03P_10_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_03P_10_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_03P_10_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_03P_10_3") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // PlaceBomb is Id 10, so its description key is "Q1_03P_10". That key and the
                    // "Q1_03P_10_k" line keys of task 9 share a prefix but are different strings,
                    // so the two never collide.
                    qti.TaskCode = "PlaceBomb";
                    qti.TaskLocationId = "A1O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03P_10");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ExitGrave, Id 11, is final: description "Q1_03P_11", four lines
                    // "Q1_03P_12_0" to "Q1_03P_12_3".
                    qti.TaskCode = "ExitGrave";
                    qti.TaskLocationId = "A1O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_03P_11");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_03P_12_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_03P_12_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_03P_12_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_03P_12_3") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Side quest whose Start and Finish both sit at "A1O2P1", the place of Q1_03P's
                // last tasks, while its work tasks use "A1O2S1".
                case "Q1_04S":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 4;
                    qi.QuestSequence = 6;
                    qi.LocationId = "A1O2S1";
                    qi.QuestType = XQConsts.QuestTypes.Side;
                    qi.QuestTitle = XQuestsRes.GetString("Q1_04S_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1O2P1";
                    qti.IsStartTask = true;
                    // Eleven lines on the Start task. The last key is "Q1_04S_1_10": k is not
                    // zero-padded, so from 10 on the key simply gains a digit and follows "_1_9".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH07", LineText = XQuestsRes.GetString("Q1_04S_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_04S_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_04S_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_04S_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_04S_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH07", LineText = XQuestsRes.GetString("Q1_04S_1_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_04S_1_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH07", LineText = XQuestsRes.GetString("Q1_04S_1_7") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_04S_1_8") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_04S_1_9") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_04S_1_10") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // FindZombie, Id 1, has both a description ("Q1_04S_1") and lines
                    // ("Q1_04S_2_0" to "Q1_04S_2_2"), so a work task can carry dialogue as well as
                    // a start or final task can.
                    qti.TaskCode = "FindZombie";
                    qti.TaskLocationId = "A1O2S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_04S_1");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_04S_2_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_04S_2_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_04S_2_2") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ExitTomb, Id 2, description "Q1_04S_2". Here the exit step has its own code
                    // instead of "Exit".
                    qti.TaskCode = "ExitTomb";
                    qti.TaskLocationId = "A1O2S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_04S_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Finish";
                    qti.TaskLocationId = "A1O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_04S_3");
                    // Finish, Id 3: six lines, "Q1_04S_4_0" to "Q1_04S_4_5".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_04S_4_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH07", LineText = XQuestsRes.GetString("Q1_04S_4_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_04S_4_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH07", LineText = XQuestsRes.GetString("Q1_04S_4_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_04S_4_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_04S_4_5") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Third act 1 primary quest: seven tasks, Ids 0 to 6.
                case "Q1_05P":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 5;
                    qi.QuestSequence = 7;
                    // "A1O3P1" is reached at ExploreLower, Id 4; ExploreFortress, Id 3, uses
                    // "A1O3P1_0" first.
                    qi.LocationId = "A1O3P1";
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    // Goes from Q1_05P to Q1_07P, skipping Q1_06F, which is a Fight quest.
                    qi.NextQuestId = "Q1_07P";
                    qi.QuestTitle = XQuestsRes.GetString("Q1_05P_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsStartTask = true;
                    // Eight lines on task 0, "Q1_05P_1_0" to "Q1_05P_1_7".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_05P_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_05P_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_05P_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_05P_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_05P_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_05P_1_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_05P_1_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_05P_1_7") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterForest3";
                    qti.TaskLocationId = "A1BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_05P_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // FindFortress, Id 2, at "A1O3", which is also where the Fight quest Q1_06F
                    // starts and finishes.
                    qti.TaskCode = "FindFortress";
                    qti.TaskLocationId = "A1O3";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_05P_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "ExploreFortress";
                    qti.TaskLocationId = "A1O3P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_05P_3");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "ExploreLower";
                    qti.TaskLocationId = "A1O3P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_05P_4");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillFireDemon, Id 5: description "Q1_05P_5", six lines "Q1_05P_6_0" to
                    // "Q1_05P_6_5".
                    qti.TaskCode = "KillFireDemon";
                    qti.TaskLocationId = "A1O3P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q1_05P_5");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_05P_6_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_05P_6_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH03", LineText = XQuestsRes.GetString("Q1_05P_6_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_05P_6_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_05P_6_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_05P_6_5") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // EscapeFortress, Id 6, is final: description "Q1_05P_6", eight lines
                    // "Q1_05P_7_0" to "Q1_05P_7_7". It sets no TaskType, so unlike EscapeTemple3
                    // in Q3_03P it carries no time limit.
                    qti.TaskCode = "EscapeFortress";
                    qti.TaskLocationId = "A1O3P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_05P_6");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_05P_7_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_05P_7_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_05P_7_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_05P_7_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_05P_7_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_05P_7_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_05P_7_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_05P_7_7") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // First Fight quest. Fight quests here are three tasks: Start with dialogue, one
                // fight task at the quest's LocationId, and Finish back at the start location.
                case "Q1_06F":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 6;
                    qi.QuestSequence = 8;
                    // "A1O3F1" is used only by the fight task, Id 1; Start and Finish use "A1O3".
                    qi.LocationId = "A1O3F1";
                    qi.QuestType = XQConsts.QuestTypes.Fight;
                    qi.QuestTitle = XQuestsRes.GetString("Q1_06F_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1O3";
                    qti.IsStartTask = true;
                    // "ALLY1" is looked up in the name table like any other CharId.
                    qti.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = XQuestsRes.GetString("Q1_06F_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_06F_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = XQuestsRes.GetString("Q1_06F_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_06F_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = XQuestsRes.GetString("Q1_06F_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_06F_1_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = XQuestsRes.GetString("Q1_06F_1_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = XQuestsRes.GetString("Q1_06F_1_7") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS1", LineText = XQuestsRes.GetString("Q1_06F_1_8") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // The fight task's code here is plain "Fight"; the act 2 Fight quests use
                    // "Fight1" to "Fight3", and Q3_04F uses "Fight1" again.
                    qti.TaskCode = "Fight";
                    qti.TaskLocationId = "A1O3F1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_06F_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Finish";
                    qti.TaskLocationId = "A1O3";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_06F_2");
                    // Finish is Id 2, so its lines take prefix 3: "Q1_06F_3_0" to "Q1_06F_3_2".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = XQuestsRes.GetString("Q1_06F_3_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_06F_3_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "ALLY1", LineText = XQuestsRes.GetString("Q1_06F_3_2") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Fourth act 1 primary quest: five tasks, Ids 0 to 4. Its LocationId has no "P"
                // suffix, and every task after EnterForest4 uses that same "A1O4".
                case "Q1_07P":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 7;
                    qi.QuestSequence = 9;
                    qi.LocationId = "A1O4";
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    // Leads into the horse-riding quest Q1_08H, which is where the act 1 chain
                    // ends.
                    qi.NextQuestId = "Q1_08H";
                    qi.QuestTitle = XQuestsRes.GetString("Q1_07P_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_07P_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = XQuestsRes.GetString("Q1_07P_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = XQuestsRes.GetString("Q1_07P_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_07P_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = XQuestsRes.GetString("Q1_07P_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_07P_1_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = XQuestsRes.GetString("Q1_07P_1_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_07P_1_7") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterForest4";
                    qti.TaskLocationId = "A1BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_07P_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // CrossWoods, Id 2, and ProtectDaughter, Id 3, differ only in code and
                    // description key; neither sets TaskType or TaskSpecial.
                    qti.TaskCode = "CrossWoods";
                    qti.TaskLocationId = "A1O4";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_07P_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "ProtectDaughter";
                    qti.TaskLocationId = "A1O4";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_07P_3");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // LeaveForest, Id 4, is final: description "Q1_07P_4", lines "Q1_07P_5_0" to
                    // "Q1_07P_5_4".
                    qti.TaskCode = "LeaveForest";
                    qti.TaskLocationId = "A1O4";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_07P_4");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_07P_5_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = XQuestsRes.GetString("Q1_07P_5_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_07P_5_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = XQuestsRes.GetString("Q1_07P_5_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q1_07P_5_4") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // First HorseRiding quest. Its LocationId and its only TaskLocationId are both
                // "A1H1".
                case "Q1_08H":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 8;
                    qi.QuestSequence = 10;
                    qi.LocationId = "A1H1";
                    qi.QuestType = XQConsts.QuestTypes.HorseRiding;
                    qi.QuestTitle = XQuestsRes.GetString("Q1_08H_title");
                    // The only task, Id 0. It has no description and no lines, so the name pass
                    // leaves this quest untouched and the title is its only resource lookup.
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1H1";
                    qti.IsStartTask = true;
                    // A single task that is both the start and the final task, so this quest has
                    // no steps in between. The same shape appears in Q2_09H, Q3_09H and Q4_01P.
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // First Mercenary quest. Every Mercenary case builds exactly four tasks: Start at
                // the act base, a Collect or Kill task and a Return task at the quest's
                // LocationId, and Reward back at the base.
                case "Q1_09M":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 9;
                    qi.QuestSequence = 11;
                    qi.LocationId = "A1O1";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q1_09M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsStartTask = true;
                    // A single unnamed line opens each Mercenary quest. The steps after it are
                    // Collect or Kill, then Return, then Reward.
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q1_09M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Collect, Id 1, description "Q1_09M_1", at the quest's LocationId "A1O1".
                    qti.TaskCode = "Collect";
                    qti.TaskLocationId = "A1O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_09M_1");
                    qti.TaskType = XQConsts.QuestTaskTypes.Counter;
                    // Collect target: 10 of QuestRubyRing. The Kill variant of Mercenary quests
                    // sets no TaskType and no counter.
                    qti.ValueQuantity = 10;
                    qti.ValueItemType = XQConsts.ItemCardTypes.QuestRubyRing;
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Return, Id 2, description "Q1_09M_2", stays at "A1O1"; only Start and Reward
                    // use the base id.
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A1O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_09M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Reward, Id 3, reads no resource at all, so this quest's keys stop at
                    // "Q1_09M_2" besides its title and "Q1_09M_1_0".
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A1BASE";
                    // In this method only the Reward task of a Mercenary quest sets IsEndTask. It
                    // is also IsFinal and has no description and no lines.
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Kill variant of the Mercenary shape; apart from its id, keys and the Kill task,
                // it matches Q1_09M field for field.
                case "Q1_10M":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 10;
                    qi.QuestSequence = 12;
                    // Q1_09M, Q1_10M and Q1_11M all use "A1O1" as LocationId, so location alone
                    // does not tell them apart.
                    qi.LocationId = "A1O1";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q1_10M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q1_10M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Kill";
                    qti.TaskLocationId = "A1O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_10M_1");
                    // Kill tasks set no TaskType, ValueQuantity or item type; only the Collect
                    // tasks are counters.
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A1O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_10M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A1BASE";
                    // As in every Mercenary quest, Reward sets both IsEndTask and IsFinal.
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Kill variant, QuestSequence 13, at "A1O1".
                case "Q1_11M":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 11;
                    qi.QuestSequence = 13;
                    qi.LocationId = "A1O1";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q1_11M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q1_11M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Kill";
                    qti.TaskLocationId = "A1O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_11M_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A1O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_11M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Collect variant at "A1O2".
                case "Q1_12M":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 12;
                    qi.QuestSequence = 14;
                    qi.LocationId = "A1O2";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q1_12M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q1_12M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Collect";
                    qti.TaskLocationId = "A1O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_12M_1");
                    qti.TaskType = XQConsts.QuestTaskTypes.Counter;
                    // Every Mercenary Collect task in this method sets a target of 10; only the
                    // item type changes, here QuestEmeraldNecklace.
                    qti.ValueQuantity = 10;
                    qti.ValueItemType = XQConsts.ItemCardTypes.QuestEmeraldNecklace;
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A1O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_12M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Kill variant at "A1O2".
                case "Q1_13M":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 13;
                    qi.QuestSequence = 15;
                    qi.LocationId = "A1O2";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q1_13M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q1_13M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Kill";
                    qti.TaskLocationId = "A1O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_13M_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A1O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_13M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Last act 1 quest by QuestSequence, 16. Its LocationId "A1O2P1" is the same as
                // Q1_03P's, unlike the other act 1 Mercenary quests, which use "A1O1" or "A1O2".
                case "Q1_14M":
                    qi.ActNumber = 1;
                    qi.QuestNumber = 14;
                    qi.QuestSequence = 16;
                    qi.LocationId = "A1O2P1";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q1_14M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q1_14M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Kill";
                    qti.TaskLocationId = "A1O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_14M_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A1O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q1_14M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A1BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // First act 2 quest, QuestSequence 17. Ten tasks, Ids 0 to 9.
                case "Q2_01P":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 1;
                    qi.QuestSequence = 17;
                    qi.LocationId = "A2O1P1";
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    // Act 2 primary chain: Q2_01P, Q2_02P, Q2_08P, Q2_09H.
                    qi.NextQuestId = "Q2_02P";
                    qi.QuestTitle = XQuestsRes.GetString("Q2_01P_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    // Start at "A2BASE" with only three lines, "Q2_01P_1_0" to "Q2_01P_1_2".
                    qti.TaskLocationId = "A2BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_01P_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = XQuestsRes.GetString("Q2_01P_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH08", LineText = XQuestsRes.GetString("Q2_01P_1_2") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterCastle";
                    qti.TaskLocationId = "A2BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_01P_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // SpeakBaron, Id 2, at "A2O1": description "Q2_01P_2", eleven lines
                    // "Q2_01P_3_0" to "Q2_01P_3_10".
                    qti.TaskCode = "SpeakBaron";
                    qti.TaskLocationId = "A2O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_01P_2");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_01P_3_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_01P_3_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_01P_3_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_01P_3_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_01P_3_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_01P_3_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_01P_3_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_01P_3_7") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_01P_3_8") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_01P_3_9") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_01P_3_10") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // EnterUnderground, Id 3, description "Q2_01P_3"; the key differs from task
                    // 2's line keys only by having no "_k" suffix.
                    qti.TaskCode = "EnterUnderground";
                    qti.TaskLocationId = "A2O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_01P_3");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // FreeMembers, Id 4, is a counter task that also holds dialogue, "Q2_01P_5_0"
                    // to "Q2_01P_5_4"; counter fields and lines are set independently.
                    qti.TaskCode = "FreeMembers";
                    qti.TaskLocationId = "A2O1P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_01P_4");
                    qti.TaskType = XQConsts.QuestTaskTypes.Counter;
                    qti.ValueQuantity = 5;
                    // Counter task with ItemCardTypes.None: the target of 5 is not tied to an item
                    // type.
                    qti.ValueItemType = XQConsts.ItemCardTypes.None;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH10", LineText = XQuestsRes.GetString("Q2_01P_5_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_01P_5_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH10", LineText = XQuestsRes.GetString("Q2_01P_5_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH10", LineText = XQuestsRes.GetString("Q2_01P_5_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_01P_5_4") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // FindFinalGuardian, Id 5, description "Q2_01P_5".
                    qti.TaskCode = "FindFinalGuardian";
                    qti.TaskLocationId = "A2O1P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_01P_5");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillFinalGuardian, Id 6, sets TeleportDisabled but adds no lines.
                    qti.TaskCode = "KillFinalGuardian";
                    qti.TaskLocationId = "A2O1P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q2_01P_6");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ExitLowerLevel, Id 7, still at "A2O1P1".
                    qti.TaskCode = "ExitLowerLevel";
                    qti.TaskLocationId = "A2O1P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_01P_7");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ReportBaron, Id 8, back at "A2O1": five lines "Q2_01P_9_0" to "Q2_01P_9_4".
                    qti.TaskCode = "ReportBaron";
                    qti.TaskLocationId = "A2O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_01P_8");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_01P_9_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_01P_9_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_01P_9_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_01P_9_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_01P_9_4") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ExitCastle, Id 9, is final with a description ("Q2_01P_9") but no lines, at
                    // "A2BASE".
                    qti.TaskCode = "ExitCastle";
                    qti.TaskLocationId = "A2BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_01P_9");
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Longest quest in this method: seventeen tasks, Ids 0 to 16, with three miniboss
                // kills before the boss.
                case "Q2_02P":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 2;
                    qi.QuestSequence = 18;
                    qi.LocationId = "A2O2P1";
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    // Goes from Q2_02P to Q2_08P, skipping the Side and Fight quests 03 to 07.
                    qi.NextQuestId = "Q2_08P";
                    qi.QuestTitle = XQuestsRes.GetString("Q2_02P_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsStartTask = true;
                    // Start has one line only, "Q2_02P_1_0"; the name pass still processes it.
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_02P_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // EnterGrave, Id 1, at "A2BASE"; the quest moves to "A2O2" at Id 2.
                    qti.TaskCode = "EnterGrave";
                    qti.TaskLocationId = "A2BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterChurch";
                    qti.TaskLocationId = "A2O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Id 3 at "A2O2P1_0": description "Q2_02P_3", six lines "Q2_02P_4_0" to
                    // "Q2_02P_4_5".
                    qti.TaskCode = "SpeakFatTom";
                    qti.TaskLocationId = "A2O2P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_3");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q2_02P_4_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q2_02P_4_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_02P_4_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q2_02P_4_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q2_02P_4_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_02P_4_5") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterChurchDung";
                    qti.TaskLocationId = "A2O2P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_4");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Id 5. Locations step from "A2O2P1_0" to "A2O2P1_1" here and to "A2O2P1" at
                    // Id 8, then back to "A2O2P1_0" for the last two tasks.
                    qti.TaskCode = "ClearChurchDung1";
                    qti.TaskLocationId = "A2O2P1_1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_5");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillMiniboss1, Id 6, description "Q2_02P_6". The three miniboss tasks are
                    // Ids 6, 9 and 11, each right after a Clear or Enter task.
                    qti.TaskCode = "KillMiniboss1";
                    qti.TaskLocationId = "A2O2P1_1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_6");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterChurchDungLevel2";
                    qti.TaskLocationId = "A2O2P1_1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_7");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "ClearChurchDung2";
                    qti.TaskLocationId = "A2O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_8");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "KillMiniboss2";
                    qti.TaskLocationId = "A2O2P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_9");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ClearChurchDung3, Id 10: description key "Q2_02P_10", two digits like every
                    // Id from 10 up.
                    qti.TaskCode = "ClearChurchDung3";
                    qti.TaskLocationId = "A2O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_10");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "KillMiniboss3";
                    qti.TaskLocationId = "A2O2P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_11");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "ClearChurchDung4";
                    qti.TaskLocationId = "A2O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_12");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillChurchBoss, Id 13: description "Q2_02P_13", lines "Q2_02P_14_0" and
                    // "Q2_02P_14_1".
                    qti.TaskCode = "KillChurchBoss";
                    qti.TaskLocationId = "A2O2P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_13");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_02P_14_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_02P_14_1") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // LeaveChurchDung, Id 14, description "Q2_02P_14".
                    qti.TaskCode = "LeaveChurchDung";
                    qti.TaskLocationId = "A2O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_14");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Id 15 returns to "A2O2P1_0": description "Q2_02P_15", six lines
                    // "Q2_02P_16_0" to "Q2_02P_16_5".
                    qti.TaskCode = "ReportFatherTom";
                    qti.TaskLocationId = "A2O2P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_15");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q2_02P_16_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_02P_16_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q2_02P_16_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q2_02P_16_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q2_02P_16_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_02P_16_5") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ReturnTown, Id 16, is final with description "Q2_02P_16" and no lines.
                    qti.TaskCode = "ReturnTown";
                    qti.TaskLocationId = "A2O2P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_02P_16");
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Side quest with six tasks, Ids 0 to 5, starting and finishing at "A2BASE".
                case "Q2_03S":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 3;
                    qi.QuestSequence = 19;
                    qi.LocationId = "A2O1S1";
                    qi.QuestType = XQConsts.QuestTypes.Side;
                    qi.QuestTitle = XQuestsRes.GetString("Q2_03S_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = XQuestsRes.GetString("Q2_03S_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_03S_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = XQuestsRes.GetString("Q2_03S_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = XQuestsRes.GetString("Q2_03S_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = XQuestsRes.GetString("Q2_03S_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_03S_1_5") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Id 1 is a counter task with target 2 and lines "Q2_03S_2_0" to "Q2_03S_2_3".
                    qti.TaskCode = "Findparents";
                    qti.TaskLocationId = "A2O1S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_03S_1");
                    qti.TaskType = XQConsts.QuestTaskTypes.Counter;
                    // Counter with ItemCardTypes.None and a target of 2, not tied to an item type.
                    qti.ValueQuantity = 2;
                    qti.ValueItemType = XQConsts.ItemCardTypes.None;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH13", LineText = XQuestsRes.GetString("Q2_03S_2_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_03S_2_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH13", LineText = XQuestsRes.GetString("Q2_03S_2_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_03S_2_3") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // FindBoss, Id 2, and KillBoss, Id 3, are separate steps at "A2O1S1".
                    qti.TaskCode = "FindBoss";
                    qti.TaskLocationId = "A2O1S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_03S_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "KillBoss";
                    qti.TaskLocationId = "A2O1S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_03S_3");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Exit, Id 4, description "Q2_03S_4".
                    qti.TaskCode = "Exit";
                    qti.TaskLocationId = "A2O1S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_03S_4");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Finish, Id 5: description "Q2_03S_5", lines "Q2_03S_6_0" to "Q2_03S_6_2".
                    qti.TaskCode = "Finish";
                    qti.TaskLocationId = "A2BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_03S_5");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = XQuestsRes.GetString("Q2_03S_6_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_03S_6_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH12", LineText = XQuestsRes.GetString("Q2_03S_6_2") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Act 2 Fight quest with the three-task shape; Start and Finish at "A2BASE".
                case "Q2_04F":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 4;
                    qi.QuestSequence = 20;
                    qi.LocationId = "A2O1F1";
                    qi.QuestType = XQConsts.QuestTypes.Fight;
                    qi.QuestTitle = XQuestsRes.GetString("Q2_04F_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_04F_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_04F_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_04F_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_04F_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_04F_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_04F_1_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_04F_1_6") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Fight1, Id 1. Q2_05F and Q2_06F use Fight2 and Fight3 at the same location.
                    qti.TaskCode = "Fight1";
                    qti.TaskLocationId = "A2O1F1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_04F_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Finish";
                    qti.TaskLocationId = "A2BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_04F_2");
                    // Finish, Id 2, lines "Q2_04F_3_0" and "Q2_04F_3_1".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_04F_3_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_04F_3_1") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                case "Q2_05F":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 5;
                    qi.QuestSequence = 21;
                    // Q2_04F, Q2_05F and Q2_06F share LocationId "A2O1F1"; their Fight tasks are
                    // told apart only by TaskCode.
                    qi.LocationId = "A2O1F1";
                    qi.QuestType = XQConsts.QuestTypes.Fight;
                    qi.QuestTitle = XQuestsRes.GetString("Q2_05F_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_05F_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_05F_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_05F_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_05F_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_05F_1_4") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Fight2, Id 1, description "Q2_05F_1".
                    qti.TaskCode = "Fight2";
                    qti.TaskLocationId = "A2O1F1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_05F_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Finish";
                    qti.TaskLocationId = "A2BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_05F_2");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_05F_3_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_05F_3_1") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Third act 2 Fight quest; it repeats Q2_04F's structure with its own keys and
                // "Fight3".
                case "Q2_06F":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 6;
                    qi.QuestSequence = 22;
                    qi.LocationId = "A2O1F1";
                    qi.QuestType = XQConsts.QuestTypes.Fight;
                    qi.QuestTitle = XQuestsRes.GetString("Q2_06F_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_06F_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_06F_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_06F_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_06F_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_06F_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_06F_1_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_06F_1_6") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Fight3";
                    qti.TaskLocationId = "A2O1F1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_06F_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Finish";
                    qti.TaskLocationId = "A2BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_06F_2");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_06F_3_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q2_06F_3_1") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Side quest with five tasks, Ids 0 to 4, started and finished at "A2O2".
                case "Q2_07S":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 7;
                    qi.QuestSequence = 23;
                    qi.LocationId = "A2O2S1";
                    qi.QuestType = XQConsts.QuestTypes.Side;
                    qi.QuestTitle = XQuestsRes.GetString("Q2_07S_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A2O2";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = XQuestsRes.GetString("Q2_07S_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_07S_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = XQuestsRes.GetString("Q2_07S_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = XQuestsRes.GetString("Q2_07S_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = XQuestsRes.GetString("Q2_07S_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_07S_1_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = XQuestsRes.GetString("Q2_07S_1_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = XQuestsRes.GetString("Q2_07S_1_7") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ExploreGrave, Id 1, then KillBoss, Id 2, both at "A2O2S1".
                    qti.TaskCode = "ExploreGrave";
                    qti.TaskLocationId = "A2O2S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_07S_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "KillBoss";
                    qti.TaskLocationId = "A2O2S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_07S_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Exit";
                    qti.TaskLocationId = "A2O2S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_07S_3");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Finish, Id 4: lines "Q2_07S_5_0" to "Q2_07S_5_2".
                    qti.TaskCode = "Finish";
                    qti.TaskLocationId = "A2O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_07S_4");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_07S_5_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH15", LineText = XQuestsRes.GetString("Q2_07S_5_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_07S_5_2") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Fifteen tasks, Ids 0 to 14: first the "A2O3" locations, then the "A2O2"
                // locations also used by Q2_02P, then two tasks at "A2BASE".
                case "Q2_08P":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 8;
                    qi.QuestSequence = 24;
                    qi.LocationId = "A2O3P1";
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    // Leads into the horse-riding quest Q2_09H, which sets no NextQuestId.
                    qi.NextQuestId = "Q2_09H";
                    qi.QuestTitle = XQuestsRes.GetString("Q2_08P_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsStartTask = true;
                    // Six lines, "Q2_08P_1_0" to "Q2_08P_1_5".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_08P_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_08P_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_08P_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_08P_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_1_5") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // GoToFort, Id 1, at "A2BASE"; EnterFort, Id 2, moves to "A2O3".
                    qti.TaskCode = "GoToFort";
                    qti.TaskLocationId = "A2BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterFort";
                    qti.TaskLocationId = "A2O3";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // UnlockGate, Id 3, at "A2O3P1_0"; a counter task without lines.
                    qti.TaskCode = "UnlockGate";
                    qti.TaskLocationId = "A2O3P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_3");
                    qti.TaskType = XQConsts.QuestTaskTypes.Counter;
                    // Counter with a target of 4 QuestLever.
                    qti.ValueQuantity = 4;
                    qti.ValueItemType = XQConsts.ItemCardTypes.QuestLever;
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "DescendFort";
                    qti.TaskLocationId = "A2O3P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_4");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // SearchFort, Id 5, at "A2O3P1": description "Q2_08P_5", lines "Q2_08P_6_0" to
                    // "Q2_08P_6_3".
                    qti.TaskCode = "SearchFort";
                    qti.TaskLocationId = "A2O3P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_5");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH16", LineText = XQuestsRes.GetString("Q2_08P_6_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH16", LineText = XQuestsRes.GetString("Q2_08P_6_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH16", LineText = XQuestsRes.GetString("Q2_08P_6_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_6_3") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillGhost, Id 6, and KillDragon, Id 7, are two TeleportDisabled tasks in a
                    // row.
                    qti.TaskCode = "KillGhost";
                    qti.TaskLocationId = "A2O3P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_6");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillDragon: description "Q2_08P_7", lines "Q2_08P_8_0" and "Q2_08P_8_1".
                    qti.TaskCode = "KillDragon";
                    qti.TaskLocationId = "A2O3P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_7");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH16", LineText = XQuestsRes.GetString("Q2_08P_8_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_8_1") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // LeaveFort, Id 8: six lines "Q2_08P_9_0" to "Q2_08P_9_5", all with CharId
                    // "CHS0", so each shows the table's "CHS0" name and has any "CHS0" in its text
                    // replaced.
                    qti.TaskCode = "LeaveFort";
                    qti.TaskLocationId = "A2O3P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_8");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_9_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_9_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_9_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_9_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_9_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_9_5") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Id 9 at "A2BASE", description "Q2_08P_9"; the quest then heads back toward
                    // "A2O2".
                    qti.TaskCode = "EnterGrave2";
                    qti.TaskLocationId = "A2BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_9");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Id 10 at "A2O2", description "Q2_08P_10".
                    qti.TaskCode = "EnterChurch2";
                    qti.TaskLocationId = "A2O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_10");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Id 11 at "A2O2P1_0": description "Q2_08P_11", seven lines "Q2_08P_12_0" to
                    // "Q2_08P_12_6".
                    qti.TaskCode = "SpeakFatTom2";
                    qti.TaskLocationId = "A2O2P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_11");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH18", LineText = XQuestsRes.GetString("Q2_08P_12_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_12_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH18", LineText = XQuestsRes.GetString("Q2_08P_12_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_12_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH18", LineText = XQuestsRes.GetString("Q2_08P_12_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_12_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH18", LineText = XQuestsRes.GetString("Q2_08P_12_6") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ReturnTown2, Id 12, no lines.
                    qti.TaskCode = "ReturnTown2";
                    qti.TaskLocationId = "A2O2P1_0";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_12");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // SpeakBaron2, Id 13: fourteen lines, "Q2_08P_14_0" to "Q2_08P_14_13".
                    qti.TaskCode = "SpeakBaron2";
                    qti.TaskLocationId = "A2BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_13");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_14_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_14_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_14_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_14_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_08P_14_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_08P_14_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_14_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_08P_14_7") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_14_8") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_14_9") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_14_10") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_08P_14_11") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH09", LineText = XQuestsRes.GetString("Q2_08P_14_12") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_14_13") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Final task, Id 14, at "A2BASE": description "Q2_08P_14", lines "Q2_08P_15_0"
                    // to "Q2_08P_15_2".
                    qti.TaskCode = "ReachKedho";
                    qti.TaskLocationId = "A2BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_08P_14");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH17", LineText = XQuestsRes.GetString("Q2_08P_15_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q2_08P_15_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH17", LineText = XQuestsRes.GetString("Q2_08P_15_2") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Second HorseRiding quest: one task at "A2H1", no lines.
                case "Q2_09H":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 9;
                    qi.QuestSequence = 25;
                    qi.LocationId = "A2H1";
                    qi.QuestType = XQConsts.QuestTypes.HorseRiding;
                    qi.QuestTitle = XQuestsRes.GetString("Q2_09H_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A2H1";
                    qti.IsStartTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Collect variant at "A2O2"; target 10 of QuestSpellBook.
                case "Q2_10M":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 10;
                    qi.QuestSequence = 26;
                    qi.LocationId = "A2O2";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q2_10M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q2_10M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Collect";
                    qti.TaskLocationId = "A2O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_10M_1");
                    qti.TaskType = XQConsts.QuestTaskTypes.Counter;
                    qti.ValueQuantity = 10;
                    qti.ValueItemType = XQConsts.ItemCardTypes.QuestSpellBook;
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A2O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_10M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Kill variant. Q2_10M, Q2_11M and Q2_12M all share "A2O2".
                case "Q2_11M":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 11;
                    qi.QuestSequence = 27;
                    qi.LocationId = "A2O2";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q2_11M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q2_11M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Kill";
                    qti.TaskLocationId = "A2O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_11M_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A2O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_11M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Last act 2 quest, QuestSequence 28.
                case "Q2_12M":
                    qi.ActNumber = 2;
                    qi.QuestNumber = 12;
                    qi.QuestSequence = 28;
                    qi.LocationId = "A2O2";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q2_12M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q2_12M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Kill";
                    qti.TaskLocationId = "A2O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_12M_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A2O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q2_12M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A2BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // First act 3 quest: nine tasks, Ids 0 to 8.
                case "Q3_01P":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 1;
                    qi.QuestSequence = 29;
                    qi.LocationId = "A3O1P1";
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    // Act 3 primary chain: Q3_01P, Q3_02P, Q3_03P, Q3_09H.
                    qi.NextQuestId = "Q3_02P";
                    qi.QuestTitle = XQuestsRes.GetString("Q3_01P_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsStartTask = true;
                    // Two lines, both spoken by "CHS0".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_01P_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_01P_1_1") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // FindSurvivors, Id 1, stays at "A3BASE": nine lines "Q3_01P_2_0" to
                    // "Q3_01P_2_8".
                    qti.TaskCode = "FindSurvivors";
                    qti.TaskLocationId = "A3BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_01P_1");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_01P_2_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_01P_2_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_01P_2_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_01P_2_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_01P_2_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_01P_2_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_01P_2_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_01P_2_7") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_01P_2_8") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterDesert1";
                    qti.TaskLocationId = "A3BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_01P_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // EnterTemple1a, Id 3, has one line, "Q3_01P_4_0"; EnterTemple1b, Id 4, at the
                    // same "A3O1", uses "Q3_01P_4" as its description.
                    qti.TaskCode = "EnterTemple1a";
                    qti.TaskLocationId = "A3O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_01P_3");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_01P_4_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterTemple1b";
                    qti.TaskLocationId = "A3O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_01P_4");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "ExploreTemple1";
                    qti.TaskLocationId = "A3O1P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_01P_5");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillBoss1, Id 6: description "Q3_01P_6", one line "Q3_01P_7_0".
                    qti.TaskCode = "KillBoss1";
                    qti.TaskLocationId = "A3O1P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q3_01P_6");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_01P_7_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // InvestigateArea, Id 7, lines "Q3_01P_8_0" and "Q3_01P_8_1".
                    qti.TaskCode = "InvestigateArea";
                    qti.TaskLocationId = "A3O1P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_01P_7");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_01P_8_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_01P_8_1") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Final task, Id 8, stays at "A3O1P1" instead of returning to the base.
                    qti.TaskCode = "ReturnCity1";
                    qti.TaskLocationId = "A3O1P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_01P_8");
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Eleven tasks, Ids 0 to 10.
                case "Q3_02P":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 2;
                    qi.QuestSequence = 30;
                    qi.LocationId = "A3O2P1";
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    qi.NextQuestId = "Q3_03P";
                    qi.QuestTitle = XQuestsRes.GetString("Q3_02P_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    // No task in Q3_02P sets IsStartTask. Its first task, Id 0, has a description
                    // ("Q3_02P_0") and dialogue ("Q3_02P_1_*") instead of a bare start, which
                    // still follows the n / n+1 key pattern.
                    qti.TaskCode = "TalkToVillagers";
                    qti.TaskLocationId = "A3BASE";
                    // Only Q3_02P and Q3_03P read a "_0" description key; in every other quest
                    // task 0 has no description, so no such key is read there.
                    qti.TaskDescription = XQuestsRes.GetString("Q3_02P_0");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_02P_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_02P_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_02P_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_02P_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_02P_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_02P_1_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_02P_1_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_02P_1_7") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterDesert2";
                    qti.TaskLocationId = "A3BASE";
                    // EnterDesert2, Id 1, description "Q3_02P_1"; distinct from task 0's
                    // "Q3_02P_1_k" line keys.
                    qti.TaskDescription = XQuestsRes.GetString("Q3_02P_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterFort1";
                    qti.TaskLocationId = "A3O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_02P_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillMiniBoss, Id 3, happens at "A3O2", not inside "A3O2P1"; Q3_03P reuses
                    // this code at "A3O3".
                    qti.TaskCode = "KillMiniBoss";
                    qti.TaskLocationId = "A3O2";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q3_02P_3");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterFort2";
                    qti.TaskLocationId = "A3O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_02P_4");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // FindWayStone, Id 5: lines "Q3_02P_6_0" and "Q3_02P_6_1".
                    qti.TaskCode = "FindWayStone";
                    qti.TaskLocationId = "A3O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_02P_5");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_02P_6_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_02P_6_1") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "FindPieces";
                    qti.TaskLocationId = "A3O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_02P_6");
                    qti.TaskType = XQConsts.QuestTaskTypes.Counter;
                    // Counter with a target of 4 QuestWayStonePiece. FindLastPiece and
                    // PickFinalPiece follow as separate tasks.
                    qti.ValueQuantity = 4;
                    qti.ValueItemType = XQConsts.ItemCardTypes.QuestWayStonePiece;
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // FindLastPiece, Id 7, at "A3O2P1", description "Q3_02P_7".
                    qti.TaskCode = "FindLastPiece";
                    qti.TaskLocationId = "A3O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_02P_7");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillBoss2, Id 8, no lines.
                    qti.TaskCode = "KillBoss2";
                    qti.TaskLocationId = "A3O2P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q3_02P_8");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // PickFinalPiece, Id 9: one line, "Q3_02P_10_0".
                    qti.TaskCode = "PickFinalPiece";
                    qti.TaskLocationId = "A3O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_02P_9");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_02P_10_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // ReturnCity2, Id 10, final, no lines.
                    qti.TaskCode = "ReturnCity2";
                    qti.TaskLocationId = "A3O2P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_02P_10");
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Ten tasks, Ids 0 to 9.
                case "Q3_03P":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 3;
                    qi.QuestSequence = 31;
                    qi.LocationId = "A3O3P1";
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    // Points to Q3_09H (QuestSequence 34), jumping over the Fight and Side quests
                    // numbered 32 and 33.
                    qi.NextQuestId = "Q3_09H";
                    qi.QuestTitle = XQuestsRes.GetString("Q3_03P_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    // Like Q3_02P, this quest has no IsStartTask task. Task 0 has description
                    // "Q3_03P_0" and dialogue "Q3_03P_1_*".
                    qti.TaskCode = "TalkToVillagers3";
                    qti.TaskLocationId = "A3BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_03P_0");
                    // Six lines on task 0, "Q3_03P_1_0" to "Q3_03P_1_5".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_03P_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_03P_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_03P_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH19", LineText = XQuestsRes.GetString("Q3_03P_1_5") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterDesert3";
                    qti.TaskLocationId = "A3BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_03P_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // EnterTemple3A, Id 2, KillMiniBoss, Id 3, and EnterTemple3B, Id 4, all at
                    // "A3O3".
                    qti.TaskCode = "EnterTemple3A";
                    qti.TaskLocationId = "A3O3";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_03P_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "KillMiniBoss";
                    qti.TaskLocationId = "A3O3";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q3_03P_3");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "EnterTemple3B";
                    qti.TaskLocationId = "A3O3";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_03P_4");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "ExploreTemple3";
                    qti.TaskLocationId = "A3O3P1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_03P_5");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // KillBoss3, Id 6, holds the longest dialogue in this method: seventeen lines
                    // "Q3_03P_7_0" to "Q3_03P_7_16", among four speakers.
                    qti.TaskCode = "KillBoss3";
                    qti.TaskLocationId = "A3O3P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q3_03P_6");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q3_03P_7_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q3_03P_7_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_7_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q3_03P_7_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = XQuestsRes.GetString("Q3_03P_7_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = XQuestsRes.GetString("Q3_03P_7_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q3_03P_7_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q3_03P_7_7") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = XQuestsRes.GetString("Q3_03P_7_8") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = XQuestsRes.GetString("Q3_03P_7_9") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = XQuestsRes.GetString("Q3_03P_7_10") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q3_03P_7_11") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_7_12") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH20", LineText = XQuestsRes.GetString("Q3_03P_7_13") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_7_14") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH20", LineText = XQuestsRes.GetString("Q3_03P_7_15") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_7_16") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // EscapeTemple3, Id 7: description "Q3_03P_7", lines "Q3_03P_8_0" to
                    // "Q3_03P_8_4".
                    qti.TaskCode = "EscapeTemple3";
                    qti.TaskLocationId = "A3O3P1";
                    qti.TaskSpecial = XQConsts.TaskSpecials.TeleportDisabled;
                    qti.TaskDescription = XQuestsRes.GetString("Q3_03P_7");
                    // EscapeTemple3 is the only task in this method with a time limit, and it also
                    // sets TeleportDisabled. Tasks that set no TimeLimit keep the QuestTaskInfo
                    // default.
                    qti.TaskType = XQConsts.QuestTaskTypes.TimeLimit;
                    // TimeLimit is a float, set together with TaskType TimeLimit; no task here
                    // sets one without the other.
                    qti.TimeLimit = 150.0f;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH20", LineText = XQuestsRes.GetString("Q3_03P_8_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH21", LineText = XQuestsRes.GetString("Q3_03P_8_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH11", LineText = XQuestsRes.GetString("Q3_03P_8_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH20", LineText = XQuestsRes.GetString("Q3_03P_8_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_8_4") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Id 8 at "A3BASE": fifteen lines "Q3_03P_9_0" to "Q3_03P_9_14".
                    qti.TaskCode = "SpeakToTemplar";
                    qti.TaskLocationId = "A3BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_03P_8");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = XQuestsRes.GetString("Q3_03P_9_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_9_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = XQuestsRes.GetString("Q3_03P_9_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_9_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = XQuestsRes.GetString("Q3_03P_9_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_9_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = XQuestsRes.GetString("Q3_03P_9_6") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = XQuestsRes.GetString("Q3_03P_9_7") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_9_8") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = XQuestsRes.GetString("Q3_03P_9_9") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = XQuestsRes.GetString("Q3_03P_9_10") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_9_11") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = XQuestsRes.GetString("Q3_03P_9_12") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH23", LineText = XQuestsRes.GetString("Q3_03P_9_13") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_9_14") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // Final task, Id 9: description "Q3_03P_9", lines "Q3_03P_10_0" to
                    // "Q3_03P_10_2", opening with "CH17" like the last task of Q2_08P.
                    qti.TaskCode = "ReachAquinas";
                    qti.TaskLocationId = "A3BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_03P_9");
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH17", LineText = XQuestsRes.GetString("Q3_03P_10_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_03P_10_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH17", LineText = XQuestsRes.GetString("Q3_03P_10_2") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Act 3 Fight quest. Its LocationId "A3F1" lacks the "O" part of "A1O3F1" and
                // "A2O1F1"; the fight task uses the same id.
                case "Q3_04F":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 4;
                    qi.QuestSequence = 32;
                    qi.LocationId = "A3F1";
                    qi.QuestType = XQConsts.QuestTypes.Fight;
                    qi.QuestTitle = XQuestsRes.GetString("Q3_04F_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q3_04F_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_04F_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q3_04F_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q3_04F_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_04F_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q3_04F_1_5") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // TaskCode "Fight1" also appears in Q2_04F.
                    qti.TaskCode = "Fight1";
                    qti.TaskLocationId = "A3F1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_04F_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Finish";
                    qti.TaskLocationId = "A3BASE";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_04F_2");
                    // Finish, Id 2, has one line, "Q3_04F_3_0".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH14", LineText = XQuestsRes.GetString("Q3_04F_3_0") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Side quest, four tasks, started and finished at "A3O2", work at "A3O2S1".
                case "Q3_05S":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 5;
                    qi.QuestSequence = 33;
                    qi.LocationId = "A3O2S1";
                    qi.QuestType = XQConsts.QuestTypes.Side;
                    qi.QuestTitle = XQuestsRes.GetString("Q3_05S_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A3O2";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = XQuestsRes.GetString("Q3_05S_1_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_05S_1_1") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = XQuestsRes.GetString("Q3_05S_1_2") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = XQuestsRes.GetString("Q3_05S_1_3") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = XQuestsRes.GetString("Q3_05S_1_4") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_05S_1_5") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = XQuestsRes.GetString("Q3_05S_1_6") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "ClearArea";
                    qti.TaskLocationId = "A3O2S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_05S_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "ExitArea";
                    qti.TaskLocationId = "A3O2S1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_05S_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    // The final task's code is "Finish5", not "Finish", so an exact string
                    // comparison against "Finish" does not match it.
                    qti.TaskCode = "Finish5";
                    qti.TaskLocationId = "A3O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_05S_3");
                    // Finish5 is Id 3: lines "Q3_05S_4_0" and "Q3_05S_4_1".
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CHS0", LineText = XQuestsRes.GetString("Q3_05S_4_0") });
                    qti.Lines.Add(new QuestDialogueLine { CharId = "CH22", LineText = XQuestsRes.GetString("Q3_05S_4_1") });
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Third HorseRiding quest, one task at "A3H1". QuestNumber 9 follows 5; act 3 has
                // no quest numbered 6 to 8.
                case "Q3_09H":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 9;
                    qi.QuestSequence = 34;
                    qi.LocationId = "A3H1";
                    qi.QuestType = XQConsts.QuestTypes.HorseRiding;
                    qi.QuestTitle = XQuestsRes.GetString("Q3_09H_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A3H1";
                    qti.IsStartTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Collect variant at "A3O1", target 10 of QuestHorn.
                case "Q3_10M":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 10;
                    qi.QuestSequence = 35;
                    qi.LocationId = "A3O1";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q3_10M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q3_10M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Collect";
                    qti.TaskLocationId = "A3O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_10M_1");
                    qti.TaskType = XQConsts.QuestTaskTypes.Counter;
                    qti.ValueQuantity = 10;
                    qti.ValueItemType = XQConsts.ItemCardTypes.QuestHorn;
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A3O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_10M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Kill variant. Q3_10M to Q3_12M share "A3O1", Q3_13M to Q3_15M share "A3O2".
                case "Q3_11M":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 11;
                    qi.QuestSequence = 36;
                    qi.LocationId = "A3O1";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q3_11M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q3_11M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Kill";
                    qti.TaskLocationId = "A3O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_11M_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A3O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_11M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Kill variant at "A3O1".
                case "Q3_12M":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 12;
                    qi.QuestSequence = 37;
                    qi.LocationId = "A3O1";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q3_12M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q3_12M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Kill";
                    qti.TaskLocationId = "A3O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_12M_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A3O1";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_12M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Collect variant at "A3O2", target 10 of QuestMap.
                case "Q3_13M":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 13;
                    qi.QuestSequence = 38;
                    qi.LocationId = "A3O2";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q3_13M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q3_13M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Collect";
                    qti.TaskLocationId = "A3O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_13M_1");
                    qti.TaskType = XQConsts.QuestTaskTypes.Counter;
                    qti.ValueQuantity = 10;
                    qti.ValueItemType = XQConsts.ItemCardTypes.QuestMap;
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A3O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_13M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Kill variant at "A3O2".
                case "Q3_14M":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 14;
                    qi.QuestSequence = 39;
                    qi.LocationId = "A3O2";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q3_14M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q3_14M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Kill";
                    qti.TaskLocationId = "A3O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_14M_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A3O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_14M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Last Mercenary quest, QuestSequence 40.
                case "Q3_15M":
                    qi.ActNumber = 3;
                    qi.QuestNumber = 15;
                    qi.QuestSequence = 40;
                    qi.LocationId = "A3O2";
                    qi.QuestType = XQConsts.QuestTypes.Mercenary;
                    qi.QuestTitle = XQuestsRes.GetString("Q3_15M_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsStartTask = true;
                    qti.Lines.Add(new QuestDialogueLine { CharId = "NONE", LineText = XQuestsRes.GetString("Q3_15M_1_0") });
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Kill";
                    qti.TaskLocationId = "A3O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_15M_1");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Return";
                    qti.TaskLocationId = "A3O2";
                    qti.TaskDescription = XQuestsRes.GetString("Q3_15M_2");
                    qi.Tasks.Add(qti);
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Reward";
                    qti.TaskLocationId = "A3BASE";
                    qti.IsEndTask = true;
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;

                // Only act 4 quest. Its LocationId "A4O1P1" differs from its single task's
                // "A4BASE".
                case "Q4_01P":
                    qi.ActNumber = 4;
                    qi.QuestNumber = 1;
                    qi.QuestSequence = 41;
                    qi.LocationId = "A4O1P1";
                    qi.QuestType = XQConsts.QuestTypes.Primary;
                    qi.QuestTitle = XQuestsRes.GetString("Q4_01P_title");
                    qti = new QuestTaskInfo { Id = id++ };
                    qti.TaskCode = "Start";
                    qti.TaskLocationId = "A4BASE";
                    qti.IsStartTask = true;
                    // Last quest by QuestSequence (41). It has only a start-and-final task and no
                    // NextQuestId.
                    qti.IsFinal = true;
                    qi.Tasks.Add(qti);
                    break;
            }

            // translate Quest dialogue lines' CharName and possible "CHS0" tags into given HERO's name
            Dictionary<string, string> charsNames = GetCharsNames();
            // Runs for every quest after the switch. Speaker names are filled in from the table,
            // and the hero's name goes only into the line text.
            foreach (QuestTaskInfo qt in qi.Tasks)
            {
                // Runs even for ids that match no case, over zero tasks. Tasks without lines pass
                // through this empty inner loop unchanged.
                foreach (QuestDialogueLine qdl in qt.Lines)
                {
                    // CharName is always reset first. A line whose CharId is empty, "NONE" or
                    // missing from the table therefore ends with an empty name, never null or a
                    // value set earlier.
                    qdl.CharName = "";
                    // "NONE" is the CharId on lines that get no speaker name, such as the opening
                    // line of every Mercenary quest.
                    if (!string.IsNullOrEmpty(qdl.CharId) && qdl.CharId.Equals("NONE") == false)
                    {
                        // The lookup uses the exact key. An id that is not in the table is skipped
                        // without error and keeps the empty name.
                        if (charsNames.ContainsKey(qdl.CharId))
                        {
                            // Speaker names come only from the table. A line spoken by "CHS0"
                            // shows whatever name the table holds under that key; the hero's name
                            // is substituted into LineText only.
                            qdl.CharName = charsNames[qdl.CharId];
                        }
                    }
                    // Replace does not rescan text it has just inserted, so a hero name containing
                    // "CHS0" is not replaced again. With no hero, "CHS0 waits" becomes "HERO
                    // waits". heroName is re-read for every line.
                    if (!string.IsNullOrEmpty(qdl.LineText))
                    {
                        // Falls back to the literal "HERO" when there is no hero or its Name is
                        // null, so no "CHS0" token is left in LineText on those paths.
                        string heroName = (XQContext.Hero != null && XQContext.Hero.Name != null ? XQContext.Hero.Name : "HERO");
                        // string.Replace is ordinal and case-sensitive and replaces every
                        // occurrence, including one inside a longer word. A lower-case "chs0" is
                        // left as it is.
                        qdl.LineText = qdl.LineText.Replace("CHS0", heroName);
                    }
                }
            }

            // Every case adds at least one task, so a call that adds none is one whose id matched
            // no case.
            return qi;
        }
    }
}
