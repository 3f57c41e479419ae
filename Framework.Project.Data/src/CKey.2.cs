namespace Framework.Project.Data {
	using System.Data.Common;
	using Framework.Project.Info;
}
