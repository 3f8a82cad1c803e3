/*
 * Gathers the four tools panels into one immutable object, each as a pair of a panel holder and a
 * transform holder. The pairs share property names but are distinct types, so every panel's
 * strings live in two places that are set and read separately; for example, FittingPanel.Run and
 * FittingPanelTransform.Run may hold different texts.
 */
namespace MilaBex.UI.Messages.Tools.Transferable.Scripts.View
{
	public sealed class View
	{
        public FittingPanel.FittingPanel FittingPanel { get; }
        public FittingPanelTransform.FittingPanelTransform FittingPanelTransform { get; }
        public GenerationPanel.GenerationPanel GenerationPanel { get; }
        public GenerationPanelTransform.GenerationPanelTransform GenerationPanelTransform { get; }
		public MigrationPanel.MigrationPanel MigrationPanel { get; }
		public MigrationPanelTransform.MigrationPanelTransform MigrationPanelTransform { get; }
		public SettingsPanel.SettingsPanel SettingsPanel { get; }
		public SettingsPanelTransform.SettingsPanelTransform SettingsPanelTransform { get; }

        /// <summary>
        /// There are eight parameters, each of a different type, so a misordered call fails to
        /// compile; the references are kept as passed, with no null check.
        /// </summary>
        public View
        (
            FittingPanel.FittingPanel FittingPanel,
            FittingPanelTransform.FittingPanelTransform FittingPanelTransform,
            GenerationPanel.GenerationPanel GenerationPanel,
            GenerationPanelTransform.GenerationPanelTransform GenerationPanelTransform,
			MigrationPanel.MigrationPanel MigrationPanel,
			MigrationPanelTransform.MigrationPanelTransform MigrationPanelTransform,
			SettingsPanel.SettingsPanel SettingsPanel,
			SettingsPanelTransform.SettingsPanelTransform SettingsPanelTransform
        )
        {
            this.FittingPanel = FittingPanel;
            this.FittingPanelTransform = FittingPanelTransform;
            this.GenerationPanel = GenerationPanel;
            this.GenerationPanelTransform = GenerationPanelTransform;
			this.MigrationPanel = MigrationPanel;
			this.MigrationPanelTransform = MigrationPanelTransform;
			this.SettingsPanel = SettingsPanel; 
			this.SettingsPanelTransform = SettingsPanelTransform; 
        }
	}
}
