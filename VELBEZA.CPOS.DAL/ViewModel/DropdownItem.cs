namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>An item of a drop-down list (e.g. SELECT Name,Id FROM UserRightsAccessType).</summary>
    public class DropdownItem
    {
        /// <summary>
        /// Not nullable, so an unset Id reads as 0.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class DropdownCity
    {
    }
}
