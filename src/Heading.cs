/*
 * Holds the five text fields of a calculation heading: date, project number, project title,
 * calculation title and designer. It moves them in and out through ref getters and a bulk setter,
 * and writes and reads them as binary strings in a fixed order. It can also fill a five-cell block
 * of a results grid and measure the widest field for layout.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    /// <summary>
    /// 'Heading' Interaction logic
    /// </summary>
    [Serializable]
    public class Heading
    {
        /// <summary>
        /// Set to the current date when the object is created. In the custom format, "/" is
        /// replaced by the current culture's date separator.
        /// </summary>
        private string date = DateTime.Now.ToString("M/d/yyyy");
        private string projectNumber = "";
        private string projectTitle = "";
        private string calculationTitle = "";
        private string designer = "";

        public Heading()
        {
        }

        public Heading Copy()
        {
            // MemberwiseClone makes a shallow copy. Since every field is an immutable string,
            // later SetHeading calls on the copy do not affect the original.
            return (Heading)this.MemberwiseClone();
        }

        /// <summary>
        /// The write order must match the read order in ReadFromStream. BinaryWriter
        /// length-prefixes each string, and a null field would make Write throw.
        /// </summary>
        public static void WriteToStream(Heading heading, BinaryWriter writer)
        {
            writer.Write(heading.date);
            writer.Write(heading.projectNumber);
            writer.Write(heading.projectTitle);
            writer.Write(heading.calculationTitle);
            writer.Write(heading.designer);
        }

        public static Heading ReadFromStream(BinaryReader reader)
        {
            // Reads the five length-prefixed strings in the same order that WriteToStream wrote
            // them.
            string date = reader.ReadString();
            string projectNumber = reader.ReadString();
            string projectTitle = reader.ReadString();
            string calculationTitle = reader.ReadString();
            string designer = reader.ReadString();

            Heading heading = new Heading();
            heading.SetHeading(date, projectNumber, projectTitle, calculationTitle, designer);
            return heading;
        }

        public void SetHeading(string date, string projectNumber, string projectTitle, string calculationTitle, string designer)
        {
            this.date = date;
            this.projectNumber = projectNumber;
            this.projectTitle = projectTitle;
            this.calculationTitle = calculationTitle;
            this.designer = designer;
        }

        public void GetHeading(ref string date, ref string projectNumber, ref string projectTitle, ref string calculationTitle, ref string designer)
        {
            date = this.date;
            projectNumber = this.projectNumber;
            projectTitle = this.projectTitle;
            calculationTitle = this.calculationTitle;
            designer = this.designer;
        }

        public void DrawResultsHeading(Grid grid, int column)
        {
            // Each column owns five consecutive grid children, so column 2 uses children 10
            // through 14. Each child must be a Decorator wrapping a TextBlock, or the casts throw.
            int firstCellIndex = column * 5;
            ((TextBlock)((Decorator)grid.Children[firstCellIndex]).Child).Text = this.date;
            ((TextBlock)((Decorator)grid.Children[firstCellIndex + 1]).Child).Text = this.projectNumber;
            ((TextBlock)((Decorator)grid.Children[firstCellIndex + 2]).Child).Text = this.projectTitle;
            ((TextBlock)((Decorator)grid.Children[firstCellIndex + 3]).Child).Text = this.calculationTitle;
            ((TextBlock)((Decorator)grid.Children[firstCellIndex + 4]).Child).Text = this.designer;
        }

        public double GetMaxTextLineLength(MainWindow owner)
        {
            // Returns the widest of the five fields as measured by the owner at size 14 and normal
            // weight.
            return Math.Max(Math.Max(Math.Max(Math.Max(owner.MeasureText(this.date, 14, FontWeights.Normal), owner.MeasureText(this.projectNumber, 14, FontWeights.Normal)), owner.MeasureText(this.projectTitle, 14, FontWeights.Normal)), owner.MeasureText(this.calculationTitle, 14, FontWeights.Normal)), owner.MeasureText(this.designer, 14, FontWeights.Normal));
        }
    }
}
