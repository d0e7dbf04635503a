/*
 * Keeps five lines of title-block text, seeded from the application settings when an instance is
 * created and replaced as a group through SetTitleBlock. GetTitleBlock hands them back through out
 * parameters, and DrawTitleBlock writes them into a grid. GetMaxTextLineLength measures them so a
 * caller can size to the widest line.
 */
namespace RetainMaster
{
    using System;
    using System.Management;

    [System.Serializable]
    public class TitleBlock
    {
        /// <summary>
        /// Field initialisers run on each construction, so a new TitleBlock starts with whatever
        /// the settings hold at that moment.
        /// </summary>
        private string titleBlock1 = Properties.Settings.Default.TitleBlock1;
        private string titleBlock2 = Properties.Settings.Default.TitleBlock2;
        private string titleBlock3 = Properties.Settings.Default.TitleBlock3;
        private string titleBlock4 = Properties.Settings.Default.TitleBlock4;
        private string titleBlock5 = Properties.Settings.Default.TitleBlock5;

        public TitleBlock()
        {
        }

        public void SetTitleBlock(string titleBlock1, string titleBlock2, string titleBlock3,
                string titleBlock4, string titleBlock5)
        {
            this.titleBlock1 = titleBlock1;
            this.titleBlock2 = titleBlock2;
            this.titleBlock3 = titleBlock3;
            this.titleBlock4 = titleBlock4;
            this.titleBlock5 = titleBlock5;
        }

        public void GetTitleBlock(out string titleBlock1, out string titleBlock2, out string titleBlock3,
                out string titleBlock4, out string titleBlock5)
        {
            titleBlock1 = this.titleBlock1;
            titleBlock2 = this.titleBlock2;
            titleBlock3 = this.titleBlock3;
            titleBlock4 = this.titleBlock4;
            titleBlock5 = this.titleBlock5;
        }

        /// <summary>
        /// The grid's first five children must each be a Decorator whose Child is a TextBlock, in
        /// line order. Any other element type throws InvalidCastException, and fewer than five
        /// children throws an out-of-range exception.
        /// </summary>
        public void DrawTitleBlock(System.Windows.Controls.Grid grid)
        {
            ((System.Windows.Controls.TextBlock)((System.Windows.Controls.Decorator)grid.Children[0]).Child).Text = this.titleBlock1;
            ((System.Windows.Controls.TextBlock)((System.Windows.Controls.Decorator)grid.Children[1]).Child).Text = this.titleBlock2;
            ((System.Windows.Controls.TextBlock)((System.Windows.Controls.Decorator)grid.Children[2]).Child).Text = this.titleBlock3;
            ((System.Windows.Controls.TextBlock)((System.Windows.Controls.Decorator)grid.Children[3]).Child).Text = this.titleBlock4;
            ((System.Windows.Controls.TextBlock)((System.Windows.Controls.Decorator)grid.Children[4]).Child).Text = this.titleBlock5;
        }

        public double GetMaxTextLineLength(MainWindow owner)
        {
            // The nested Math.Max calls keep the widest of the five lines, each measured by the
            // owner at size 14.0 in bold.
            return Math.Max(Math.Max(Math.Max(Math.Max(owner.MeasureText(this.titleBlock1, 14.0,
                    System.Windows.FontWeights.Bold), owner.MeasureText(this.titleBlock2, 14.0,
                    System.Windows.FontWeights.Bold)), owner.MeasureText(this.titleBlock3, 14.0,
                    System.Windows.FontWeights.Bold)), owner.MeasureText(this.titleBlock4, 14.0,
                    System.Windows.FontWeights.Bold)), owner.MeasureText(this.titleBlock5, 14.0,
                    System.Windows.FontWeights.Bold));
        }
    }
}
