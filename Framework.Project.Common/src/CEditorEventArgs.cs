/*
 * Event arguments that carry a field description and the editor paired with it. Both are set in
 * the constructor and exposed read-only.
 */
using System;
using Framework.Project.Info;

namespace Framework.Project.Common
{
    public class CEditorEventArgs<TEditor>: EventArgs
    {
        public CEditorEventArgs(CFieldInfo FieldInfo, TEditor Editor)
        {
            FFieldInfo = FieldInfo;
            FEditor = Editor;
        }

        private CFieldInfo FFieldInfo = null;
        public CFieldInfo FieldInfo { get { return FFieldInfo; } }

        private TEditor FEditor = default(TEditor);
        public TEditor Editor { get { return FEditor; } }
    }
}
