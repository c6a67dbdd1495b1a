namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// A settings model that BaseSettingViewModel keeps and compares.
    /// </summary>
    public interface IBaseSettingModel
    {
        bool IsChanged(object setting);

        void CopyFrom(object setting);
    }
}
