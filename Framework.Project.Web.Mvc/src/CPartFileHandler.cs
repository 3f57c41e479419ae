/*
 * Serves a binary field from one row of a cached part table. The URL builder encodes object ID,
 * table number, field number and key. The handler resolves each in turn and returns silently at
 * the first missing piece. It then filters the table's default view to the key and writes the
 * field's bytes or a placeholder image; the image subclass forces image mode.
 */
namespace Framework.Project.Web.Mvc {
	using System;
	using System.Web;
	using Framework.Project.Adapter.Native;
	using Framework.Project.Info;
	using Framework.Project.Common;
	using Framework.Web;
	using System.Data;

	#region CPartFileHandler
	public class CPartFileHandler : CFileHandlerBase {
		public static string GetUrl(string ObjectID, int PartTableNo, int FieldNo, object KeyValue) {
			return CWebHelper.GetUrlWithQueryString(Application.PartFileHandlerUrlName,
				new string[] { ObjectIDParameterName, "PartTableNo", "FieldNo", KeyValueParameterName },
				ObjectID, PartTableNo, FieldNo, KeyValue);
		}
		public override void ProcessRequest(HttpContext context) {
			// Spaces are turned back into "+", because a "+" in the query string arrives decoded
			// as a space.
			string objectId = Application.GetParameter<string>(ObjectIDParameterName).Replace(" ", "+");
			CPartCacheObject partCacheObject = Application.GetPartCacheObject(objectId);
			if(partCacheObject == null) return;
			CServerPart part = partCacheObject.part;
			if(part == null) return;
			CPartTableInfo partTableInfo = part.PartInfo.Tables.GetByNo(Application.GetParameter<int>("PartTableNo"));
			if(partTableInfo == null) return;
			CServerPartTable partTable = part.Tables[partTableInfo.TableIndex];
			CPartFieldInfo partFieldInfo = partTable.ObjectInfo.GetByNo(Application.GetParameter<int>("FieldNo"));
			if(partFieldInfo == null) return;
			object keyValue = Application.GetParameter<object>(KeyValueParameterName);
			if(keyValue == null) return;
			// Single quotes are doubled, so a key like O'Neil still makes a valid filter string.
			partTable.DefaultView.RowFilter = partTable.ObjectInfo.KeyFieldInfo.Name + " = '" + keyValue.ToString().Replace("'", "''") + "'";
			bool exist = partTable.DefaultView.Count > 0;
			// The filter is reset before leaving because the default view belongs to the cached
			// table, which later requests reuse.
			if(!exist) {
				partTable.DefaultView.RowFilter = "";
				return;
			}
			DataRow row = partTable.DefaultView.ToTable().Rows[0];
			byte[] buffer = row[partFieldInfo.Name] as byte[];
			// Missing or empty content falls back to the placeholder image.
			if(buffer == null || buffer.Length == 0) buffer = CEmptyImageHandler.Image;
			WriteFile(context.Response, buffer, keyValue);
			partTable.DefaultView.RowFilter = "";
			// Reached only when a row was found; ends the request after the bytes are written.
			Response.End();
		}
	}
	#endregion CPartFileHandler

	#region CPartImageHandler
	public class CPartImageHandler : CPartFileHandler {
		/// <summary>
		/// A new GUID on each call makes every URL unique, so browsers fetch the image again
		/// instead of reusing a cached copy.
		/// </summary>
		public static new string GetUrl(string ObjectID, int PartTableNo, int FieldNo, object KeyValue) {
			return CWebHelper.GetUrlWithQueryString(Application.PartImageHandlerUrlName,
				new string[] { ObjectIDParameterName, "PartTableNo", "FieldNo", KeyValueParameterName, "Id" },
				ObjectID, PartTableNo, FieldNo, KeyValue, Guid.NewGuid());
		}
		public override bool IsImage { get { return true; } }
	}
	#endregion CPartImageHandler
}
