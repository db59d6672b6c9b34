/*
 * Bundles one appointment with its doctor and patient for display.
 */
namespace FINAL_EAD_PEOJECT.Models
{
    using System.Web;

    public class ClientRequest
    { public Doctor_Data doc { get; set; }

        public User_Data pat{ get; set; }

        public Appionment app{ get; set; }
    }
}
