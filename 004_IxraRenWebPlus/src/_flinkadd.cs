/*
 * Declares the lblVesion label field for the partial _flinkadd page class.
 */
namespace IxraRen.Web.Plus
{
    using System.Web.UI.WebControls;

    public partial class _flinkadd
    {
        protected Label lblVesion;
    }
}
