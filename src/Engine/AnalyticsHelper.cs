/*
 * Sends named gameplay, ad and tutorial events to Unity Analytics, some with a dictionary of
 * parameters. Each specific Log method builds an event name and, where it has one, a parameter
 * dictionary read from XQContext. It then hands them to one of the two LogEvent overloads, which
 * make the only calls to Analytics.CustomEvent. Errors are caught at two levels: LogEvent catches
 * failures of the analytics call, and each caller's own try block catches errors raised while the
 * parameter values are gathered. Every member is static and the class keeps no state.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using System.Collections.Generic;
using UnityEngine.Analytics;
//------------
namespace Zenvodor.XQuestARPG1.Engine
{
    public class AnalyticsHelper
    {
        public AnalyticsHelper()
        {

        }

        #region "General Analytics"


        /// <summary>
        /// Sends a ReviewAsked event with no parameters; an exception is written to the debug log
        /// instead of reaching the caller.
        /// </summary>
        public static void LogReviewAsked()
        {
            try
            {
                AnalyticsHelper.LogEvent("ReviewAsked");
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Analytics error: " + ex);
            }
        }

        /// <summary>
        /// The answer string is sent unchanged under the Answer key; a null answer is stored as a
        /// null dictionary value.
        /// </summary>
        public static void LogReviewAnwswered(string answer)
        {
            try
            {
                AnalyticsHelper.LogEvent("ReviewAnswered",
                         new Dictionary<string, object>{{ "Answer", answer },
                                           });
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Analytics error: " + ex);
            }
        }

        /// <summary>
        /// Snapshots the run at game over. Each value falls back to a sentinel when its source
        /// object is null: "???" for the quest and task, -1 for gold, and 0 for hero level, damage
        /// per second and health, so a game over with no hero still produces an event.
        /// </summary>
        public static void LogGameOver()
        {
            try
            {
                // GetCurrentDamagePerSecond(true) goes through Convert.ToInt32, which rounds a
                // fractional value to the nearest integer with halves going to the even neighbour,
                // so 12.5 is sent as 12 and 13.5 as 14.
                AnalyticsHelper.LogEvent("GameOver",
                             new Dictionary<string, object>{{"QuestId", XQContext.ActiveQuest!=null?XQContext.ActiveQuest.QuestId:"???"},
                                                            { "TaskCode", XQContext.ActiveTask!=null?XQContext.ActiveTask.TaskCode:"???" },
                                                            {"PlayerGold", XQContext.Slot!=null?XQContext.Slot.PlayerGold:-1 },
                                                            {"HeroLevel", XQContext.Hero!=null?XQContext.Hero.CharLevel:0 },
                                                            {"HeroDps", XQContext.Hero!=null?Convert.ToInt32(XQContext.Hero.GetCurrentDamagePerSecond(true)):0 },
                                                            {"HeroHp", XQContext.Hero!=null?XQContext.Hero.GetMaxHealthPoints():0 },
                                                                        });
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Analytics error: " + ex);
            }
        }

        /// <summary>
        /// Unlike LogGameOver, the quest id comes from the argument rather than
        /// XQContext.ActiveQuest. -1 marks a missing value for deaths, rewarded videos and
        /// purchases, as well as for gold.
        /// </summary>
        public static void LogQuestCompleted(string questId)
        {
            try
            {
                // The quest stats are read before the dictionary is built so DeathsCount can fall
                // back to -1 when GetQuest returns null. Any exception here or below hits the
                // empty catch, so the event is dropped without a debug line.
                var qStats = XQContext.Stats.GetQuest(questId);
                AnalyticsHelper.LogEvent("QuestCompleted",
                             new Dictionary<string, object>{{"QuestId", questId},
                                                             { "TaskCode", XQContext.ActiveTask!=null?XQContext.ActiveTask.TaskCode:"???" },
                                                            {"PlayerGold", XQContext.Slot!=null?XQContext.Slot.PlayerGold:-1 },
                                                            {"DeathsCount", qStats!=null?qStats.DeathsCount:-1 },
                                                            {"HeroLevel", XQContext.Hero!=null?XQContext.Hero.CharLevel:0 },
                                                            {"HeroDps", XQContext.Hero!=null?Convert.ToInt32(XQContext.Hero.GetCurrentDamagePerSecond(true)):0 },
                                                            {"HeroHp", XQContext.Hero!=null?XQContext.Hero.GetMaxHealthPoints():0 },
                                                            {"RewardVid", XQContext.Slot!=null?XQContext.Slot.GetStatsWatchedRewardedVideos():-1 },
                                                            {"IAP", XQContext.Slot!=null?XQContext.Slot.GetStatsPurchasedIAPs():-1 },
                                                                        });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports the hero snapshot at the moment a quest begins, with the same sentinels as
        /// LogGameOver but without a task code.
        /// </summary>
        public static void LogQuestStarted(string questId)
        {
            try
            {
                AnalyticsHelper.LogEvent("QuestStarted",
                             new Dictionary<string, object>{{"QuestId", questId},
                                                            {"PlayerGold", XQContext.Slot!=null?XQContext.Slot.PlayerGold:-1 },
                                                            {"HeroLevel", XQContext.Hero!=null?XQContext.Hero.CharLevel:0 },
                                                            {"HeroDps", XQContext.Hero!=null?Convert.ToInt32(XQContext.Hero.GetCurrentDamagePerSecond(true)):0 },
                                                            {"HeroHp", XQContext.Hero!=null?XQContext.Hero.GetMaxHealthPoints():0 },
                                                                        });
            }
            catch
            {
            }
        }

        /// <summary>
        /// The act is sent as text with an "ACT " prefix, so actNumber 2 is reported as "ACT 2"
        /// rather than as a number. The other values follow LogQuestCompleted without the
        /// quest-specific fields.
        /// </summary>
        public static void LogActCompleted(int actNumber)
        {
            try
            {
                AnalyticsHelper.LogEvent("ActCompleted",
                             new Dictionary<string, object>{{"ActNumber","ACT " + actNumber},
                                                            {"PlayerGold", XQContext.Slot!=null?XQContext.Slot.PlayerGold:-1 },
                                                            {"HeroLevel", XQContext.Hero!=null?XQContext.Hero.CharLevel:0 },
                                                            {"HeroDps", XQContext.Hero!=null?Convert.ToInt32(XQContext.Hero.GetCurrentDamagePerSecond(true)):0 },
                                                            {"HeroHp", XQContext.Hero!=null?XQContext.Hero.GetMaxHealthPoints():0 },
                                                            {"RewardVid", XQContext.Slot!=null?XQContext.Slot.GetStatsWatchedRewardedVideos():-1 },
                                                            {"IAP", XQContext.Slot!=null?XQContext.Slot.GetStatsPurchasedIAPs():-1 },
                                                                        });
            }
            catch
            {
            }
        }


        /// <summary>
        /// Parameterless event; unlike LogReviewAsked, any error is discarded with no debug line.
        /// </summary>
        public static void LogFacebookLikeReward()
        {
            try
            {
                AnalyticsHelper.LogEvent("FBLikeReward");
            }
            catch
            {
            }
        }

        #endregion

        #region "Ads Analytics Custom"

        /// <summary>
        /// The four ad methods share one parameter shape: the Rewarded flag, a constant Network
        /// value of "UN" and the placement id, so events for the same placement carry matching
        /// fields.
        /// </summary>
        public static void LogVideoRewardOffered(string placementId, bool isRewarded)
        {
            try
            {
                AnalyticsHelper.LogEvent("AdOffer",
                                   new Dictionary<string, object>{{"Rewarded", isRewarded},
                                                                            {"Network", "UN"},
                                                                            {"PlacementID", placementId}
                                                                        });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same fields as AdOffer under the name AdSkip; isRewarded is sent exactly as the caller
        /// passes it.
        /// </summary>
        public static void LogVideoRewardSkipped(string placementId, bool isRewarded)
        {
            try
            {
                AnalyticsHelper.LogEvent("AdSkip",
                                                   new Dictionary<string, object>{{"Rewarded", isRewarded},
                                                                            {"Network", "UN"},
                                                                            {"PlacementID", placementId}
                                                                        });
            }
            catch
            {
            }
        }

        public static void LogVideoRewardStarted(string placementId, bool isRewarded)
        {
            try
            {
                AnalyticsHelper.LogEvent("AdStart",
                                                   new Dictionary<string, object>{{"Rewarded", isRewarded},
                                                                            {"Network", "UN"},
                                                                            {"PlacementID", placementId}
                                                                        });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rewarded is always true here whatever the placement. The completion adds the reward
        /// details, and the category, item id and both bonuses are sent as given, zero included.
        /// </summary>
        public static void LogVideoRewardCompeled(string placementId,string category, string itemId, int bonusGold, int bonusArcanes)
        {
            try
            {
                AnalyticsHelper.LogEvent("AdComplete",
                                       new Dictionary<string, object>{{"Rewarded", true},
                                                                            {"Network", "UN"},
                                                                            {"PlacementID", placementId},
                                                                            {"AdCategory", category},
                                                                            {"AdItem", itemId},
                                                                            {"BonusGold", bonusGold},
                                                                            {"BonusArcanes", bonusArcanes},

                                                                        });
            }
            catch
            {
            }
        }
        #endregion

        #region "Tutorial Analytics"
        /// <summary>
        /// Tutorial events carry only their names; errors are discarded silently.
        /// </summary>
        public static void LogTutorialStart()
        {
            try
            {
                AnalyticsHelper.LogEvent("TutorialStart");
            }
            catch
            {
            }
        }

        public static void LogTutorialComplete()
        {
            try
            {
                AnalyticsHelper.LogEvent("TutorialComplete");
            }
            catch
            {
            }
        }
        #endregion

        #region "Generic Log Events"

        /// <summary>
        /// Central sender behind every parameterised helper above. It forwards the name and
        /// dictionary to Analytics.CustomEvent and turns any exception into a debug log line, so
        /// callers need no error handling of their own.
        /// </summary>
        public static void LogEvent(string eventName, IDictionary<string, object> eventData)
        {
            try
            {
                Analytics.CustomEvent(eventName, eventData);
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Analytics error:" + ex);
            }
        }

        /// <summary>
        /// Passes null as the event data, so the event carries only its name.
        /// </summary>
        public static void LogEvent(string eventName)
        {
            try
            {
                Analytics.CustomEvent(eventName, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Analytics error:" + ex);
            }
        }

        #endregion
    }
}
