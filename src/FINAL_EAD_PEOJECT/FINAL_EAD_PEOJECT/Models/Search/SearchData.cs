/*
 * Looks up doctors whose Doc_name equals the name on the given Doctor_Data, opening a new
 * DatabaseEntities11 context for each call and disposing it when the method returns. search hands
 * back the entity rows, while search1 copies six fields of each row into doctor objects. A search
 * with no match yields an empty list, but any exception yields null, so callers must check for
 * both.
 */
using FINAL_EAD_PEOJECT.Models.Doctor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace FINAL_EAD_PEOJECT.Models.Search
{
    public class SearchData : ISearchData
    {
        public List<Doctor_Data> search(Doctor_Data doc)
        {
            List<Doctor_Data> doctor = new List<Doctor_Data>();
            using (var ad = new DatabaseEntities11())
            {
                try
                {
                    doctor = ad.Doctor_Data.Where(x => x.Doc_name == doc.Doc_name).ToList();
                }
                catch (Exception)
                {
                    // Any failure replaces the list with null, which is distinct from the empty
                    // list a search with no match returns.
                    doctor = null;
                }

                return doctor;
            }
        }
        public List<doctor> search1(Doctor_Data doc)
        {
            List<doctor> doctors = new List<doctor>();
            using(var ad = new DatabaseEntities11())
            {
                try
                {
                    List<Doctor_Data> doctorList = ad.Doctor_Data.Where(x => x.Doc_name == doc.Doc_name).ToList();

                   
                    for (int i = 0; i < doctorList.Count; i++)
                    {
                        doctor doc1 = new doctor();
                        doc1.Doc_Id = doctorList[i].Doc_Id;
                        doc1.Doc_category = doctorList[i].Doc_category;
                        doc1.Doc_email = doctorList[i].Doc_email;
                        doc1.Doc_name = doctorList[i].Doc_name;
                        doc1.Doc_phone = doctorList[i].Doc_phone;
                        doc1.Doc_no_Of_Appionments = doctorList[i].Doc_no_Of_Appionments;
                        doctors.Add(doc1);
                    }

                }
                catch (Exception)
                {
                    // A failure partway through copying also discards the partly built list.
                    doctors = null;
                }

                return doctors;
            }
        }
    }
}
