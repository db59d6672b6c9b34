/*
 * Declares two doctor searches that take a Doctor_Data as criteria: one returns Doctor_Data
 * entities, the other doctor objects.
 */
using System.Collections.Generic;
using System.Web;
using FINAL_EAD_PEOJECT.Models.Doctor;

namespace FINAL_EAD_PEOJECT.Models.Search
{
    public interface ISearchData
    {
        List<Doctor_Data> search(Doctor_Data doc);
        List<doctor> search1(Doctor_Data doc);

    }
}
