/*
 * Holds a container derived from CSessionVariables whose lists and string dictionary all start
 * empty rather than null, plus the numbered enums for department visibility, status kinds, parser
 * results, user kinds, ID generation and publish states. The enums carry explicit numbers and
 * nothing here links them to the container.
 */
using System;
using System.Collections.Generic;

using Framework.Project.Web.Mvc;

namespace ZalraDor.Common.Library
{
    public class CZalraDorSessionVariables : CSessionVariables
    {
        /// <summary>
        /// Every field is set at construction, so callers can add or enumerate at once, but as
        /// public fields other code can still replace them.
        /// </summary>
        public List<CZalraDorDepartment> DepartmentList = new List<CZalraDorDepartment>();
        public List<CZalraDorDepartment> UserDepartmentList = new List<CZalraDorDepartment>();
        public List<CZalraDorStatus> StatusList = new List<CZalraDorStatus>();
        public List<CZalraDorPriority> PriorityList = new List<CZalraDorPriority>();
        public List<CZalraDorTicketType> TicketTypeList = new List<CZalraDorTicketType>();
        public List<CZalraDorTicketUser> TicketUserList = new List<CZalraDorTicketUser>();
        public List<CZalraDorEMailQueue> EmailQueueList = new List<CZalraDorEMailQueue>();
        /// <summary>
        /// Keys are unique: Add with an existing key throws, while indexer assignment overwrites.
        /// </summary>
        public Dictionary<string, string> TicketFlagList = new Dictionary<string, string>();
        public List <CZalraDorActiveUser> TicketActiveUser = new List<CZalraDorActiveUser>();
        public List<CZalraDorKnowledgeBase> TicketKnowledgeBaseList = new List<CZalraDorKnowledgeBase>();
        public List<CZalraDorNews> TicketNewsList = new List<CZalraDorNews>();
        public List<CZalraDorDwnAttachments> TicketDownloadList = new List<CZalraDorDwnAttachments>();
    }

    /// <summary>
    /// Public is 0 here, the reverse of CZalraDorDisplayType.
    /// </summary>
    public enum CZalraDorDepartmentStatus
    {
        StatusPublic = 0,
        StatusPrivate = 1,
    }

    public enum CZalraDorStatusType
    {
        open = 0,
        pending = 1,
        followup = 2,
        closed = 3,
        other = 4
    }

    /// <summary>
    /// Failure is 0, so a default-initialized value of this type reads as Failure.
    /// </summary>
    public enum CParserProcessResult
    {
        Failure = 0,
        Success = 1,
    }

    public enum CTicketUserType
    {
        staff = 0,
        user = 1,
    }
    public enum CParserTicketType
    {
        TicketResponse = 0,
        NewTicket = 1,
    }

    /// <summary>
    /// The numbers here are reversed from CZalraDorDepartmentStatus (Private is 0 here, 1 there),
    /// so converting between the two enums by integer cast swaps public and private; map them by
    /// name.
    /// </summary>
    public enum CZalraDorDisplayType
    {
        StatusPrivate = 0,
        StatusPublic = 1
    }

    public enum CZalraDorNewsStatus
    {
        publish = 0,
        draft = 1,
    }

    public enum CZalraDorIdType 
    {
        Sequential = 0,
        Random = 1
    }

    /// <summary>
    /// Uses the same numbers as the news and knowledge-base status enums, but each is a distinct
    /// type, so moving a value between them needs a cast.
    /// </summary>
    public enum CZalraDorDownloadStatus
    {
        publish = 0,
        draft = 1,
    }

    public enum CZalraDorKnowledgeBaseStatus
    {
        publish = 0,
        draft = 1,
    }
}
