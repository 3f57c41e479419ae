namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Web Part Manager`divin her bir olayini icermelidir !
    /// Burada bulunana fonksiyonlar kullanici tarafindan override edilmelidir !
    /// </summary>
    public abstract class CWebPartManagerCommand
    {
        /// <summary>
        /// The constructor is protected, so only derived command classes can create instances.
        /// </summary>
        protected CWebPartManagerCommand()
        { 
        }
    }
}
