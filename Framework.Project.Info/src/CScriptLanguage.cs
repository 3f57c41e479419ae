/*
 * Script languages: VBNet 0, CSharp 1, JScript 2.
 */
namespace Framework.Project.Info {
    public enum CScriptLanguage {
        VBNet,
        CSharp,
        JScript
    }
}
