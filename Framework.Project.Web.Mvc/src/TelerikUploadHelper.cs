namespace Framework.Project.Web.Mvc
{
}
