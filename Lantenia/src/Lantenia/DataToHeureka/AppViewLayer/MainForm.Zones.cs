namespace Lantenia.DataToHeureka.AppViewLayer
{
    /// <summary>
    /// The zones part of the main form.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Lets the zones button follow whether stand records are loaded; after ClearData there are none.
        /// </summary>
        private void SetZonesData()
        {
            this.zonesBarButtonItem.Enabled = this.dataImporter?.StandRegisterManager.StandRecords != null;
        }
    }
}
