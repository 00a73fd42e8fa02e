// Stand-in for Microsoft.Web.Atlas (the ASP.NET "Atlas" preview), which no registry serves:
// its ScriptManager and UpdatePanel, handed on to the ones in Mono's System.Web.Extensions.
using System.Web.UI;

namespace Microsoft.Web.UI
{
    public class ScriptManager : System.Web.UI.ScriptManager
    {
    }

    public class UpdatePanel : System.Web.UI.UpdatePanel
    {
        public UpdatePanelUpdateMode Mode
        {
            get { return UpdateMode; }
            set { UpdateMode = value; }
        }
    }
}
