using System;
using System.Xml.Serialization;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;

using Framework.Project.Info;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Propriedades de um Handler, para ser utilizado em rotas:
    /// </summary>
    public class CHttpHandlerRouteProp
    {
        /// <summary>
        /// Verificar se será / exigido pela aplicação, exemplo a:///treasury vai detectar o / ao final, portanto outras rotas com apenas uma sub-rota treasury e / seram detectadas na execução
        /// </summary>
        public string urlConstantSegment;

        /// <summary>
        /// Quantidade de Segmentos da URL instanciado que será / A:///TREASURY TEM 0 ///, A /:///TREASURY/WINDOW TEM 1 segmento,a /:///TREASURY/WINDOW/EDITFORM tem 2 segmentos, segmentos podem assumir qualquer valor, utilizados para o prefixo
        /// </summary>
        public int urlConstantSegmentCount;

        /// <summary>
        /// Quantidade de segmentos da URL /:{CONTROLLER}/{ACTION}/:{ID}
        /// </summary>
        public int urlParameterSegmentCount;

        /// <summary>
        /// HttpHandler Tipo do Objeto
        /// </summary>
        public System.Type httpHandler;

        /// <summary>
        /// Controller Tipo do objeto do Controller
        /// </summary>
        public System.Type controller;

        /// <summary>
        /// Action do Objeto, se igual a "" pesquisar default
        /// </summary>
        public string action;
      

        /// <summary>
        /// Indica que é para usar o template master da aplicação /Site/SiteTreasury.Master
        /// </summary>
        public Boolean IsUseAppMasterPage = true;

        /// <summary>
        /// Indica que é para masterPage definida na propriedade MasterPageName
        /// </summary>
        public Boolean IsUseMasterPage;

        /// <summary>
        /// Indica uma página masterPage assinalada na propriedade, se indicada(!null), sobrepor IsUseAppMasterPage
        /// </summary>
        public string MasterPageName;

        /// <summary>
        /// Indica que é para usar a página de template TemplatePageName
        /// </summary>
        public Boolean IsUseTemplatePage = false;

        /// <summary>
        /// Indica uma página de template da aplicação no TemplatePageName;
        /// </summary>
        public string TemplatePageName;

        /// <summary>
        /// Indica que é para usar Autenticação, caso Verdadeiro e o usuário não logado vai para página de erro
        /// </summary>
        public Boolean IsRequiredAuthentication = true;

        /// <summary>
        /// Indica que é para comprimir a saída utilizando gzip / deflate encoding, default Verdadeiro
        /// </summary>
        public Boolean IsCompress = true;

        /// <summary>
        ///  Tipo do Handler a ser integrado na rota
        /// </summary>
        public CHttpHandlerType handlerType = CHttpHandlerType.FrameworkHandler;

        /// <summary>
        /// Creates a new instance of CHttpHandlerRouteProp
        /// </summary>
        public CHttpHandlerRouteProp()
        {
        }
    }
}
