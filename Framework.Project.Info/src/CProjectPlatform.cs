namespace Framework.Project.Info {
    /// <summary>
    /// Windows is 0, Wcf 1 and Web 2; General (3) is the adapter's default when no platform is set.
    /// </summary>
    public enum CProjectPlatform {
        Windows, Wcf, Web, General
    }
}
