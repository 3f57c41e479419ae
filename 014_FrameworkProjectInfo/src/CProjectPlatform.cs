namespace Framework.Project.Info {
    /// <summary>
    /// Windows is 0, Wcf 1 and Web 2.
    /// </summary>
    public enum CProjectPlatform {
        Windows, Wcf, Web
    }
}
