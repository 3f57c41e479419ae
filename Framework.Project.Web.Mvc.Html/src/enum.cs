namespace Framework.Project.Web.Mvc.Html
{
    /// <summary>
    /// 폼을 요구하는 요소, 폼이 가질수 있는 메소드
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// 설정되지 않음
        /// </summary>
        none,
        /// <summary>
        /// GET 방식
        /// </summary>
        get,
        /// <summary>
        /// POST 방식
        /// </summary>
        post
    }
    /// <summary>
    /// HTML 버전
    /// </summary>
    public enum HtmlVersion
    {
        /// <summary>
        /// HTML 4.01버전
        /// </summary>
        Html_v401,
        /// <summary>
        /// XHTML v1버전
        /// </summary>
        XHtml_v1,
        /// <summary>
        /// HTML 5.0버전
        /// </summary>
        Html_v5
    }
    /// <summary>
    /// 버튼의 타입
    /// </summary>
    public enum ButtonTypeEnum
    {
        /// <summary>
        /// 보내기 버튼
        /// </summary>
        submit,
        /// <summary>
        /// 버튼
        /// </summary>
        button,
        /// <summary>
        /// 초기화 버튼
        /// </summary>
        reset
    }
    
    /// <summary>
    /// input의 타입
    /// </summary>
    public enum InputTypeEnum
    {
        /// <summary>
        /// 설정되지 않음
        /// </summary>
        none,
        /// <summary>
        /// 버튼
        /// </summary>
        button,
        /// <summary>
        /// 체크박스
        /// </summary>
        checkbox,
        /// <summary>
        /// 파일
        /// </summary>
        file,
        /// <summary>
        /// 숨겨진 상자
        /// </summary>
        hidden,
        /// <summary>
        /// 이미지
        /// </summary>
        image,
        /// <summary>
        /// 비밀번호 입력상자
        /// </summary>
        password,
        /// <summary>
        /// 라디오 버튼
        /// </summary>
        radio,
        /// <summary>
        /// 초기화 버튼
        /// </summary>
        reset,
        /// <summary>
        /// 보내기 버튼
        /// </summary>
        submit,
        /// <summary>
        /// 글상자
        /// </summary>
        text
    }
    /// <summary>
    /// 리스트의 타입
    /// </summary>
    public enum ListTypeEnum
    {
        /// <summary>
        /// 설정되지 않음
        /// </summary>
        none,
        /// <summary>
        /// 점
        /// </summary>
        disc,
        /// <summary>
        /// 원
        /// </summary>
        circle,
        /// <summary>
        /// 사각형
        /// </summary>
        square
    }
    /// <summary>
    /// text-align 설정
    /// </summary>
    public enum TableTextAlign
    {
        /// <summary>
        /// 설정되지 않음
        /// </summary>
        none,
        /// <summary>
        /// 좌
        /// </summary>
        left,
        /// <summary>
        /// 가운데
        /// </summary>
        center,
        /// <summary>
        /// 우
        /// </summary>
        right
    }
    /// <summary>
    /// Meta 특성 타입
    /// </summary>
    public enum MetaContentType
    {
        /// <summary>
        /// notSelected is the first member and so the default value of a field of this type.
        /// </summary>
        notSelected,
        charset,
        content
    }
}
