/*
 * Keeps a single initialized flag that Initialize sets and UnInitialize clears. Calling either one
 * twice in a row throws CProjectException, and overrides change the flag only by calling the base
 * method.
 */
namespace Framework.Project.Info
{
  public abstract class CApplicationBase
  {
    protected bool FInitialized = false;
    public bool Initialized { get { return FInitialized; } }

    protected CApplicationBase() { }

    public virtual void Initialize()
    {
      if (Initialized) throw new CProjectException("Already initialized !");
      FInitialized = true;
    }

    public virtual void UnInitialize()
    {
      if (!Initialized) throw new CProjectException("Already uninitialized !");
      FInitialized = false;
    }
  }
}
