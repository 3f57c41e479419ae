namespace Framework.Project.Web.Mvc.Html
{
    /// <summary>
    /// 인라인요소의 수직 정렬
    /// </summary>
    public enum VerticalAlignEnum
    {
        /// <summary>
        /// 지정되자 않음
        /// </summary>
        none,
        /// <summary>
        /// 위
        /// </summary>
        top,
        /// <summary>
        /// 가운데
        /// </summary>
        middle,
        /// <summary>
        /// 아래
        /// </summary>
        bottom,
        /// <summary>
        /// 부모 요소의 기준선에 내 기준선이 있도록 배치(보통 글씨의 밑점을 기준으로 한다)
        /// </summary>
        baseline
    }
}
