/*
 * Carries one employee's code, name, designation, reporting-to value and contact number; EmpId is
 * nullable, so it can be left unset.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class Employee
    {
        public Nullable<long> EmpId { get; set; }
        public string EmpCode { get; set; }
        public string EmpName { get; set; }
        public string EmpReportingTo { get; set; }
        public string EmpDesignation { get; set; }
        public string ContactNo { get; set; }
    }
}
