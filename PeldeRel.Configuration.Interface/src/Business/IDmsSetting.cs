namespace PeldeRel.Configuration.Interface.Business
{
    /// <summary>One configuration entry of the configuration tool: where it is stored, its value as read and as edited,
    /// and whether saving deletes it.</summary>
    public interface IDmsSetting
    {
        string Key { get; set; }

        string Section { get; set; }

        string Value { get; set; }

        int IniFile { get; set; }

        string OriginalValue { get; set; }

        bool DeleteEntry { get; set; }
    }
}
