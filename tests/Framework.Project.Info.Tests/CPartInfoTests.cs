/*
 * Checks that PrepareForms accepts a form that asks for a menu but has no part table, leaving its
 * PartTableInfo null.
 */
using Framework.Project.Info;
using Xunit;

namespace Framework.Project.Info.Tests
{
    /// <summary>
    /// A part's forms, prepared after they are loaded.
    /// </summary>
    public class CPartInfoTests
    {
        [Fact]
        public void FormWithoutAPartTableAndWithAMenuPrepares()
        {
            CPartInfo Part = new CPartInfo();
            CPartFormInfo Form = new CPartFormInfo(Part);
            Form.CreateMenu = true;
            Part.Forms.Add(Form);
            Part.PrepareForms();
            Assert.Null(Form.PartTableInfo);
        }
    }
}
