namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>A new POS program version to publish; mapped onto tblPublish_Exe.</summary>
    public class PosFilePublishedModel
    {
    }

    /// <summary>A new POS database script version to publish; mapped onto tblPublish_Db.</summary>
    public class PosDbFilePublishedModel
    {
    }
}
