/*
 * Defines the enums and the invitation delegate shared by the Play Games basic API. Each enum
 * member is pinned to the integer of the platform constant named in its trailing comment, so the
 * explicit numbers matter, not the order in which members are declared.
 */
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Quests;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Starts at 1, so the default value 0 is not a named member and an unset field matches neither
    /// collection.
    /// </summary>
    public enum LeaderboardCollection
    {
        Public = 1 /* GMS.LeaderboardVariant.COLLECTION_PUBLIC */,
        Social = 2 /* GMS.LeaderboardVariant.COLLECTION_SOCIAL */
    };

    /// <summary>
    /// Starts at 0, so an unset value means ReadCacheOrNetwork.
    /// </summary>
    public enum DataSource
    {
        ReadCacheOrNetwork = 0 /* GMS.Snapshot.SOURCE_CACHE_OR_NETWORK */,
        ReadNetworkOnly = 1 /* GMS.Snapshot.SOURCE_NETWORK_ONLY */
    }

    /// <summary>
    /// Uses 1 to 3; 0, the default, is not one of the time spans.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        Daily = 1 /* GMS.LeaderboardVariant.TIME_SPAN_DAILY */,
        Weekly = 2 /* GMS.LeaderboardVariant.TIME_SPAN_WEEKLY */,
        AllTime = 3 /* GMS.LeaderboardVariant.TIME_SPAN_ALL_TIME */
    };

    /// <summary>
    /// Also starts at 1, so a default-initialised value is neither start position.
    /// </summary>
    public enum LeaderboardStart
    {
        TopScores = 1 /* GMS.Leaderboards.LEADERBOARD_START_TOP_SCORES */,
        PlayerCentered = 2 /* GMS.Leaderboards.LEADERBOARD_START_PLAYER_CENTERED */
    }

    public delegate void InvitationReceivedDelegate(Invitation invitation,
                                                     bool shouldAutoAccept);

}

namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        Hidden = 1 /* GMS.Event.VISIBILITY_HIDDEN */,
        Revealed = 2 /* GMS.Event.VISIBILITY_REVEALED */
    }
}


namespace GooglePlayGames.BasicApi.Quests
{
    public enum MilestoneState
    {
        NotStarted = 1 /* GMS.Milestone.STATE_NOT_STARTED */,
        NotCompleted = 2 /* GMS.Milestone.STATE_NOT_COMPLETED */,
        CompletedNotClaimed = 3 /* GMS.Milestone.STATE_COMPLETED_NOT_CLAIMED */,
        Claimed = 4 /* GMS.Milestone.STATE_CLAIMED */
    }

    public enum QuestState
    {
        Upcoming = 1 /* GMS.Quest.STATE_UPCOMING */,
        Open = 2 /* GMS.Quest.STATE_OPEN */,
        Accepted = 3 /* GMS.Quest.STATE_ACCEPTED */,
        Completed = 4 /* GMS.Quest.STATE_COMPLETED */,
        Expired = 5 /* GMS.Quest.STATE_EXPIRED */,
        Failed = 6 /* GMS.Quest.STATE_FAILED */
    }

    /// <summary>
    /// Success is 0, so a status that was never assigned reads as Success.
    /// </summary>
    public enum QuestAcceptStatus
    {
        Success = 0 /* GMS.AcceptQuestResponse.STATUS_SUCCESS */,
        BadInput = 1 /* GMS.AcceptQuestResponse.STATUS_BAD_INPUT */,
        InternalError = 2 /* GMS.AcceptQuestResponse.STATUS_INTERNAL_ERROR */,
        NotAuthorized = 3 /* GMS.AcceptQuestResponse.STATUS_NOT_AUTHORIZED */,
        Timeout = 4 /* GMS.AcceptQuestResponse.STATUS_TIMEOUT */,
        QuestNoLongerAvailable = 5
            /* GMS.AcceptQuestResponse.STATUS_QUEST_NO_LONGER_AVAILABLE */
                ,
        QuestNotStarted = 6 /* GMS.Status.AcceptQuestResponse.STATUS_QUEST_NOT_STARTED */
    }

    /// <summary>
    /// Members are listed out of numeric order, for example NotAuthorized 3 before InternalError 2.
    /// Each has an explicit value, so moving lines changes nothing; only the numbers must match the
    /// platform constants.
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        Success = 0 /* GMS.ClaimMilestoneResponse.STATUS_SUCCESS */,
        BadInput = 1 /* GMS.ClaimMilestoneResponse.STATUS_BAD_INPUT */,
        NotAuthorized = 3 /* GMS.ClaimMilestoneResponse.STATUS_NOT_AUTHORIZED */,
        InternalError = 2 /* GMS.ClaimMilestoneResponse.STATUS_INTERNAL_ERROR */,
        MilestoneClaimFailed = 6
            /* GMS.ClaimMilestoneResponse.STATUS_MILESTONE_CLAIM_FAILED */
                ,
        MilestoneAlreadyClaimed = 5
            /* GMS.ClaimMilestoneResponse.STATUS_MILESTONE_ALREADY_CLAIMED */
                ,
        Timeout = 4 /* GMS.ClaimMilestoneResponse.STATUS_TIMEOUT */

    }
}
