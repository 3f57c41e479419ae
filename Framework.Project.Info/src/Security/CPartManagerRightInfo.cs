/*
 * Holds a group's access rights to one part manager: the base data-object rights, a commands-wide
 * access setting and a list of per-command rights. The command-right list reloads itself through
 * LoadPartManagerCommandRights, which reads rows from DynamicLoader and resolves each CommandNo
 * against the manager's commands.
 */
using System;
using System.Data;
using Framework.Utils;

namespace Framework.Project.Info.Security
{
	//CPartManagerRightInfo sınıfı.
	public class CPartManagerRightInfo : CDataObjectRightInfo
	{
		//Komutlara erişilebilir mi?
		protected CObjectAccessible FCommandsAccessible = CObjectAccessible.Default;

		//Komut hakları.
		protected CAutoLoadList<CPartManagerCommandRightInfo> FCommandRights = null;

		//Komutlara erişilebilir mi?
		public CObjectAccessible CommandsAccessible
		{
			get
			{
				return FCommandsAccessible;
			}
			set
			{
				FCommandsAccessible = value;
			}
		}

		//Bölüm yöneticisine ait bilgiyi al.
		public CPartManagerInfo ObjectInfo
		{
			get
			{
				// Returns null when the stored object is not a part manager.
				return FObjectInfo as CPartManagerInfo;
			}
			set
			{
				FObjectInfo = value;
			}
		}

		//Bölüm yöneticisine ait bilgiyi al.
		public CPartManagerInfo ManagerInfo
		{
			get
			{
				return ObjectInfo;
			}
			set
			{
				ObjectInfo = value;
			}
		}

		//Komut hakları.
		public CAutoLoadList<CPartManagerCommandRightInfo> CommandRights
		{
			get
			{
				// LoadPartManagerCommandRights is passed to the list as its load handler.
				if (FCommandRights == null) FCommandRights = new CAutoLoadList<CPartManagerCommandRightInfo>(LoadPartManagerCommandRights);
				return FCommandRights;
			}
		}

		//Yükle.
		public override void Load()
		{
			base.Load();
			CommandRights.Load();
		}

		//Bölüm yöneticisine ait komut haklarını yükle.
		protected void LoadPartManagerCommandRights(object Sender, EventArgs e)
		{
			// Without a dynamic loader, the current list is left untouched.
			if (DynamicLoader == null) return;

			try
			{
				// Clearing first keeps a reload from adding duplicate rights.
				ClearCommandRights();
				using (DataTable CommandRightRows = DynamicLoader.LoadPartManagerCommandRights(GroupInfo.DynamicProjectInfo.ProjectInfo.No, GroupInfo.No, ObjectInfo.No))
				{
					foreach (DataRowView CommandRightRow in CommandRightRows.DefaultView)
					{
						CPartManagerCommandRightInfo CommandRightInfo = new CPartManagerCommandRightInfo();
						CommandRightInfo.CommandInfo = ObjectInfo.Commands.GetByNo((int)CommandRightRow["CommandNo"]);
						// A missing command throws only outside the Default project state. In the
						// Default state, the row is skipped.
						if (CommandRightInfo.CommandInfo == null)
						{
							//Resetlerde yükleme işlemi gerçekleşiyor, nesneler silinmiş olabilir.
							if (GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State != CProjectInfoState.Default) throw new CProjectException("Bölüm yönetici komut hakkına ait komut bulunamadı !" + Environment.NewLine + GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage() + Environment.NewLine + "GroupName = " + GroupInfo.Name + Environment.NewLine + "ManagerName = " + ObjectInfo.Name + Environment.NewLine + "CommandNo = " + CommandRightRow["CommandNo"]);
							continue;
						}
						CommandRightInfo.Accessible = (CObjectAccessible)(byte)CommandRightRow["Accessible"];
						CommandRights.Add(CommandRightInfo);
					}
				}
			}
			catch (Exception Exception)
			{
				// The partly filled list is emptied before the error is rethrown, so no
				// half-loaded rights remain.
				ClearCommandRights();
				throw Exception;
			}
		}

		//Temizle.
		public override void Clear()
		{
			// Command rights are cleared before the base rights are cleared.
			ClearCommandRights();
			base.Clear();
		}

		//Komut yetkilerini temizle.
		public void ClearCommandRights()
		{
			CommandRights.Clear();
		}
	}
}
