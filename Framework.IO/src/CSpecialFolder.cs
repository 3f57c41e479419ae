using System;

namespace Framework.IO
{
    /// <summary>
    /// Folders CIOHelper resolves. Members shared with Environment.SpecialFolder keep its values,
    /// as CIOHelper casts to that enum; the others are resolved by CIOHelper itself.
    /// </summary>
    public enum CSpecialFolder
    {
        Desktop = Environment.SpecialFolder.Desktop,
        ProgramFiles = Environment.SpecialFolder.ProgramFiles,
        ProgramFilesx86 = Environment.SpecialFolder.ProgramFilesX86,
        SystemRoot = 0x1000,
        ApplicationPath = 0x1001
    }
}
