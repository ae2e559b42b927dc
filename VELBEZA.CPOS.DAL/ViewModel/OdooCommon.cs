/*
 * OdooCommon has no members of its own and only nests two shapes. StoreTargate holds a store code
 * with a month, year and target amount. EmpMaster holds an employee record with up to three
 * reporting-to values and a nullable Emp_ErpId.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class OdooCommon
    {
        #region Store Target Common

        public class StoreTargate
        {
            public string store_code { get; set; }

            public int month { get; set; }

            public int year { get; set; }

            public decimal target { get; set; }
        }

        #endregion


        public class EmpMaster
        {
           

            public Nullable<int> EmpId { get; set; }

            public string EmpCode { get; set; }

            public string EmpName { get; set; }

            public string EmpReportingTo { get; set; }

            public string EmpDesignation { get; set; }

            public string EmpReportingTo2 { get; set; }

            public string EmpReportingTo3 { get; set; }

            public Nullable<long> Emp_ErpId { get; set; }
        }
    }
}
