/*
 * Objects that expose a read-only System.Drawing Image.
 */
using System.Drawing;
namespace Framework.Project.Info {
    public interface IImagedObject {
        Image Image { get; }
    }
}
