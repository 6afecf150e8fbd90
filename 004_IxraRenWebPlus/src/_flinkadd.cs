namespace IxraRen.Web.Plus
{
    using System.Web.UI.WebControls;

    public class _flinkadd
    {
        protected Label lblVesion;
    }
}
