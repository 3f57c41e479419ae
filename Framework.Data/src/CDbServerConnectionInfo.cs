using System;
using System.Linq;
using System.IO;
using Framework.Serialization;
using Framework.IO;
using Framework.Cryptography;

namespace Framework.Data {
  /// <summary>
  /// Represents a generic server connection
  /// </summary>
  public class CDbServerConnectionInfo {

    #region serialization fields
    private string FServerAddress;
    private bool FTrustedConnection;
    private string FUserName;
    private string FPassword;
    private string FDbNameSuffix;
    #endregion

    #region Constructors

    /// <summary>
    /// Initializes the instance with LOCAL as server address and a trusted connection
    /// </summary>
    public CDbServerConnectionInfo(){
      // Defaults use empty strings rather than null so serialization and string use see defined
      // values.
      this.ServerAddress = "(local)";
      this.TrustedConnection = true;
      this.UserName = "";
      this.Password = "";
      this.DbNameSuffix = "";
    }

    /// <summary>
    /// Initializes the instance with server address, trusted connection flag,
    /// username and password
    /// </summary>
    /// <param name="ServerAddress"></param>
    /// <param name="TrustedConnection"></param>
    /// <param name="UserName"></param>
    /// <param name="Password"></param>
    public CDbServerConnectionInfo(string ServerAddress, bool TrustedConnection, string UserName, string Password){
      this.ServerAddress = ServerAddress;
      this.TrustedConnection = TrustedConnection;
      this.UserName = UserName;
      this.Password = Password;
      // The short constructor leaves no suffix, matching the default constructor.
      this.DbNameSuffix = "";
    }

    /// <summary>
    /// Initializes the instance with all parameters
    /// </summary>
    /// <param name="ServerAddress"></param>
    /// <param name="TrustedConnection"></param>
    /// <param name="UserName"></param>
    /// <param name="Password"></param>
    /// <param name="DbNameSuffix"></param>
    public CDbServerConnectionInfo(string ServerAddress, bool TrustedConnection, string UserName, string Password, string DbNameSuffix) {
      this.ServerAddress = ServerAddress;
      this.TrustedConnection = TrustedConnection;
      this.UserName = UserName;
      this.Password = Password;
      this.DbNameSuffix = DbNameSuffix;
    }

    #endregion

    #region properties

    /// <summary>
    /// Gets or Sets the Address of the server to connect to
    /// </summary>
    public string ServerAddress {
      get { return FServerAddress; }
      set { FServerAddress = value; }
    }

    /// <summary>
    /// Gets or Sets a bool flag whether to use Trusted connection or not
    /// </summary>
    public bool TrustedConnection {
      get { return FTrustedConnection; }
      set { FTrustedConnection = value; }
    }

    /// <summary>
    /// Gets or Sets a UserName to be used for server connection
    /// </summary>
    public string UserName {
      get { return FUserName; }
      set { FUserName = value; }
    }

    /// <summary>
    /// Gets or Sets a Password to be used for server connection
    /// </summary>
    public string Password {
      get { return FPassword; }
      set { FPassword = value; }
    }

    /// <summary>
    /// Gets or Sets a database name suffix
    /// </summary>
    public string DbNameSuffix {
      get { return FDbNameSuffix; }
      set { FDbNameSuffix = value; }
    }

    #endregion

    #region copy methods

    /// <summary>
    /// Copies all properties from this instance to Value
    /// </summary>
    /// <param name="Value"></param>
    /// <returns></returns>
    public CDbServerConnectionInfo CopyTo(CDbServerConnectionInfo Value) {
      Value.ServerAddress = this.ServerAddress;
      Value.TrustedConnection = this.TrustedConnection;
      Value.UserName = this.UserName;
      Value.Password = this.Password;
      Value.DbNameSuffix = this.DbNameSuffix;
      
      return Value;
    }

    /// <summary>
    /// Copies all properties from this instance to a new CDbServerConnectionInfo instance
    /// </summary>
    /// <returns></returns>
    public CDbServerConnectionInfo Copy() {
      return CopyTo(new CDbServerConnectionInfo());
    }

    #endregion

    #region Serialization

    /// <summary>
    /// Saves the instance to FileName - file and optionally encrypt it
    /// </summary>
    /// <param name="FileName"></param>
    /// <param name="Secure"></param>
    public void Save(string FileName, bool Secure){
      // The plain XML is written to the target file first and only then replaced by the encrypted
      // copy; a failure during encryption removes the plain file and the temp file.
      CXmlSerializer.SerializeToFile(this, FileName);
      if (Secure) {
        string TempFile = CIOHelper.GetTempFileName();
        // Encryption writes to a temp file because source and target would otherwise be the same
        // file; the file name is passed as the key argument too.
        try {
          CCryptor.Encrypt(FileName, FileName, TempFile);
          // File.Move fails if the target exists, so the plain file is deleted before the encrypted
          // temp file takes its name.
          File.Delete(FileName);
          File.Move(TempFile, FileName);
        }
        catch {
          File.Delete(FileName);
          File.Delete(TempFile);
          throw;
        }
      }
    }

    /// <summary>
    /// Saves the instance to the settings file and optionally encrypts it
    /// </summary>
    /// <param name="Secure"></param>
    public void Save(bool Secure) {
      // SettingsFileName is a public static field, so its current value at call time is used.
      Save(SettingsFileName, Secure);
    }

    /// <summary>
    /// Saves the instance to the settings file and encrypts it
    /// </summary>
    public void Save() {
      // The parameterless overload always encrypts.
      Save(true);
    }

    /// <summary>
    /// Loads the instance from a file with optional decryption
    /// </summary>
    /// <param name="FileName"></param>
    /// <param name="Secure"></param>
    /// <returns></returns>
    public static CDbServerConnectionInfo Load(string FileName, bool Secure){
      string FSource = FileName;
        
      // A missing file skips decryption and the deserializer is handed the original name.
      if (Secure && File.Exists(FileName)){
        FSource = CIOHelper.GetTempFileName();
        try {
          // Decryption errors are swallowed, so a failed decrypt goes on to deserialize whatever
          // the temp file holds, and that step reports the problem.
          CCryptor.Decrypt(FileName, FileName, FSource);
        }
        catch { }
      }
      
      // The try/finally deletes the temp file even when deserialization throws.
      try {
        return CXmlSerializer.DeSerializeFromFile(new CDbServerConnectionInfo(), FSource) as CDbServerConnectionInfo;
      }
      finally {
        // When Secure is set, FSource is the temp file only if the source existed; otherwise it is
        // FileName itself, and the existing settings file would be deleted here.
        if (Secure && File.Exists(FSource))
          File.Delete(FSource);
      }
    }

    /// <summary>
    /// Loads the instance from the settings file
    /// </summary>
    /// <param name="Secure"></param>
    /// <returns></returns>
    public static CDbServerConnectionInfo Load(bool Secure){
      // Uses the current SettingsFileName value.
      return Load(SettingsFileName, Secure);
    }

    /// <summary>
    /// Loads the instance from the settings file and decrypts it
    /// </summary>
    /// <returns></returns>
    public static CDbServerConnectionInfo Load(){
      // The parameterless overload always expects an encrypted file.
      return Load(true);
    }

    /// <summary>
    /// Fixed settings file name
    /// </summary>
    public static string SettingsFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DbServerConnectionInfo.XML");

    #endregion

  }

}
