/*
 * Holds one design's material and soil inputs, seeded from the saved settings, along with two
 * values derived from them: m, which depends on fy and fc, and beta1, which depends on fc. Every
 * path that changes fc or fy calls SetM and SetBeta1 afterwards, so the derived values stay in
 * step. When the program is not activated, the constructor and both setters replace fc, fm, fy and
 * fs with fixed demo values. WriteToStream and ReadFromStream share one field order.
 * DrawResultsPageMaterialProperties fills a results grid, and GetMaxTextLineLength measures the
 * same strings so the grid's columns can be sized to fit.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RetainMaster.Properties;

namespace RetainMaster
{
	//*********************************************
	//MaterialProperties
	//*********************************************
	[Serializable]
	public class MaterialProperties
	{
		/// <summary>
		/// m and beta1 are never written to the stream. They are rebuilt by SetM and SetBeta1
		/// whenever the inputs they depend on are set.
		/// </summary>
		private double m;
		private double beta1;

		/// <summary>
		/// Field initializers run before the constructor body, so each new instance starts from the
		/// saved settings before any demo override is applied.
		/// </summary>
		private double fc = Settings.Default.Fc;
		private double concreteWeight = Settings.Default.ConcreteWeight;
		private double fm = Settings.Default.Fm;
		private int masonryBlockWeight = Settings.Default.MasonryBlockWeight;
		private double fy = Settings.Default.Fy;
		private double fs = Settings.Default.Fs;
		private double allowableSoilBearing = Settings.Default.AllowableSoilBearing;
		private double coefficientFriction = Settings.Default.CoefficientFriction;

		/// <summary>
		/// Only the four strengths are overridden in demo mode. concreteWeight, masonryBlockWeight,
		/// allowableSoilBearing and coefficientFriction keep their settings values.
		/// </summary>
		public MaterialProperties(bool isActivated)
		{
			if (!isActivated)
			{
				fc = 1500;
				fm = 750;
				fy = 30000;
				fs = 12000;
			}
			SetM();
			SetBeta1();
		}
		private void SetM()
		{
			// Example: fy = 30000 and fc = 1500 give m = 30000 / 1275 ≈ 23.53. Because this is
			// double division, an fc of zero yields infinity rather than an exception.
			m = fy / (0.85 * fc);
		}
		private void SetBeta1()
		{
			// beta1 stays at 0.85 up to Constants.betaFc and then falls by 0.05 for every 1000
			// above it. For example, an fc 2000 above betaFc gives 0.85 − 0.10 = 0.75. Whatever
			// the result, it is never allowed below Constants.minBeta.
			if (fc <= Constants.betaFc)
			{
				beta1 = 0.85;
			}
			else
			{
				beta1 = 0.85 - 0.05 * (fc - Constants.betaFc) / 1000;
			}
			beta1 = Math.Max(beta1, Constants.minBeta);
		}
		//**********************************************
		public MaterialProperties Copy()
		{
			// Every field is a double or an int, so a memberwise copy is fully independent of the
			// source object.
			return (MaterialProperties)MemberwiseClone();
		}

		//*****************************************
		public static void WriteToStream(MaterialProperties materialProperties, BinaryWriter writer)
		{
			// The write order and types must match ReadFromStream exactly. masonryBlockWeight is
			// written as an Int32 between the doubles, so reordering these lines breaks every
			// stored file.
			writer.Write(materialProperties.fc);
			writer.Write(materialProperties.concreteWeight);
			writer.Write(materialProperties.fm);
			writer.Write(materialProperties.masonryBlockWeight);
			writer.Write(materialProperties.fy);
			writer.Write(materialProperties.fs);
			writer.Write(materialProperties.allowableSoilBearing);
			writer.Write(materialProperties.coefficientFriction);
		}
		//*****************************************
		public static MaterialProperties ReadFromStream(BinaryReader reader, bool isActivated)
		{
			// Reads the fields in the same order they were written. A truncated stream makes
			// BinaryReader throw EndOfStreamException before any object is created.
			double fc = reader.ReadDouble();
			double concreteWeight = reader.ReadDouble();
			double fm = reader.ReadDouble();
			int masonryBlockWeight = reader.ReadInt32();
			double fy = reader.ReadDouble();
			double fs = reader.ReadDouble();
			double allowableSoilBearing = reader.ReadDouble();
			double coefficientFriction = reader.ReadDouble();
			
			// The constructor applies the demo override, and then SetMaterialProperties applies it
			// again and shows its message box. As a result, loading a stream while not activated
			// always displays the demo message. SetMaterialProperties also recomputes m and beta1
			// from the loaded values.
			MaterialProperties materialProperties = new MaterialProperties(isActivated);
			materialProperties.SetMaterialProperties(fc, concreteWeight, fm, masonryBlockWeight, fy,
				fs, allowableSoilBearing, coefficientFriction, isActivated);
			return materialProperties;

		}
		//********************************
		public double GetMaterialPropertiesProperty(int materialPropertiesType)
		{
			// Indices 0 to 8 are fixed codes used by callers. masonryBlockWeight has no code here
			// and is read through GetMasonryBlockWeight. Unknown codes return -1.
			switch (materialPropertiesType)
			{
				case Constants.fcType:
					return fc;
				case Constants.concreteWeightType:
					return concreteWeight;
				case Constants.fmType:
					return fm;
				case Constants.fyType:
					return fy;
				case Constants.fsType:
					return fs;
				case Constants.allowableSoilBearingType:
					return allowableSoilBearing;
				case Constants.coefficientFrictionType:
					return coefficientFriction;
				// m and beta1 can be read only through these codes, since GetMaterialProperties
				// does not return them.
				case Constants.mType:
					return m;
				case Constants.beta1Type:
					return beta1;
				default:
					return -1;
			}
		}

		/// <summary>
		/// The draw methods use this value as an index into app.masonryBlockWeightList, not as a
		/// weight in its own right.
		/// </summary>
		public int GetMasonryBlockWeight()
		{
			return masonryBlockWeight;
		}
		//***********************************
        public void GetMaterialProperties(ref double fc, ref double concreteWeight, ref double fm,
           ref int masonryBlockWeight, ref double fy, ref double fs, ref double allowableSoilBearing, ref double coefficientFriction)
		{
			// Copies the eight stored inputs out through the ref parameters. The derived m and
			// beta1 are not included.
			fc = this.fc;
			concreteWeight = this.concreteWeight;
			fm = this.fm;
			masonryBlockWeight = this.masonryBlockWeight;
			fy = this.fy;
			fs = this.fs;
			allowableSoilBearing = this.allowableSoilBearing;
			coefficientFriction = this.coefficientFriction;
		}

		//***********************************
		public void SetMaterialProperties(double fc, double concreteWeight, double fm,
           int masonryBlockWeight, double fy, double fs, double allowableSoilBearing, double coefficientFriction, bool isActivated)
		{
			// check for demo limitations
			if (!isActivated)
			{
				// The message box appears on every call made while not activated. The caller's fc,
				// fm, fy and fs are then discarded in favour of the fixed values. This line casts
				// Application.Current to App, so it needs the running WPF application.
				MessageBox.Show(Resources.DemoMaterialPropertiesMessage, ((App)Application.Current).applicationName);
				fc = 1500;
				fm = 750;
				fy = 30000;
				fs = 12000;
			}

			// All eight fields are assigned before SetM and SetBeta1 run, so the derived values
			// are computed from the new fc and fy.
			this.fc = fc;
			this.concreteWeight = concreteWeight;
			this.fm = fm;
			this.masonryBlockWeight = masonryBlockWeight;
			this.fy = fy;
			this.fs = fs;
			this.allowableSoilBearing = allowableSoilBearing;
			this.coefficientFriction = coefficientFriction;

			SetM();
			SetBeta1();

		}
		//***********************************

		public void SetMaterialProperties(bool isActivated)
		{
			// Resets only the four strengths, either to the settings or to the demo values. The
			// other four inputs keep whatever they currently hold.
			double fc = Settings.Default.Fc;
			double fm = Settings.Default.Fm;
			double fy = Settings.Default.Fy;
			double fs = Settings.Default.Fs;

			// check for demo limitations
			if (!isActivated)
			{
				fc = 1500;
				fm = 750;
				fy = 30000;
				fs = 12000;
			}

			this.fc = fc;
			this.fm = fm;
			this.fy = fy;
			this.fs = fs;

			SetM();
			SetBeta1();
		}

		//********************************
		public void DrawResultsPageMaterialProperties(App app, Grid grid, int units, int numRows)
		{
			// The grid children form consecutive bands of numRows cells, one band each for titles,
			// values and units. Each band is written starting at offset 1, so child 0 of every
			// band is left alone.
			int row = 1;

			((TextBlock)((Decorator)grid.Children[row]).Child).Text = Resources.ResultsFcTitle;
			((TextBlock)((Decorator)grid.Children[row + 1]).Child).Text = Resources.ResultsConcreteWeightTitle;
			((TextBlock)((Decorator)grid.Children[row + 2]).Child).Text = Resources.ResultsFmTitle;
			((TextBlock)((Decorator)grid.Children[row + 3]).Child).Text = Resources.ResultsMasonryBlockWeightTitle;
			((TextBlock)((Decorator)grid.Children[row + 4]).Child).Text = Resources.ResultsFyTitle;
			((TextBlock)((Decorator)grid.Children[row + 5]).Child).Text = Resources.ResultsFsTitle;
			((TextBlock)((Decorator)grid.Children[row + 6]).Child).Text = Resources.ResultsAllowableSoilBearingTitle;
			((TextBlock)((Decorator)grid.Children[row + 7]).Child).Text = Resources.ResultsCoefficientFrictionTitle;


			// Example: with numRows = 10, the titles go in children 1–8, the values in 11–18 and
			// the units in 21–28.
			row += numRows;

			((TextBlock)((Decorator)grid.Children[row]).Child).Text = Utilities.ConvertUnit(fc, Constants.stressUnit, units, Constants.fromDefaultUnit).ToString("N1");
			((TextBlock)((Decorator)grid.Children[row + 1]).Child).Text = Utilities.ConvertUnit(concreteWeight, Constants.densityUnit, units, Constants.fromDefaultUnit).ToString("N1");
			((TextBlock)((Decorator)grid.Children[row + 2]).Child).Text = Utilities.ConvertUnit(fm, Constants.stressUnit, units, Constants.fromDefaultUnit).ToString("N1");
			((TextBlock)((Decorator)grid.Children[row + 3]).Child).Text = app.masonryBlockWeightList[masonryBlockWeight].GetWeight();
			((TextBlock)((Decorator)grid.Children[row + 4]).Child).Text = Utilities.ConvertUnit(fy, Constants.stressUnit, units, Constants.fromDefaultUnit).ToString("N1");
			((TextBlock)((Decorator)grid.Children[row + 5]).Child).Text = Utilities.ConvertUnit(fs, Constants.stressUnit, units, Constants.fromDefaultUnit).ToString("N1");
			((TextBlock)((Decorator)grid.Children[row + 6]).Child).Text = Utilities.ConvertUnit(allowableSoilBearing
				, Constants.bearingUnit, units, Constants.fromDefaultUnit).ToString("N1");
			((TextBlock)((Decorator)grid.Children[row + 7]).Child).Text = coefficientFriction.ToString("N2");

			// Offsets +3 and +7 in the unit band are skipped. The masonry block weight text comes
			// from its list entry, and the friction coefficient has no unit. Note that an
			// out-of-range masonryBlockWeight index throws in the value band above.
			row += numRows;

			((TextBlock)((Decorator)grid.Children[row]).Child).Text =
				Utilities.GetUnitString(Constants.stressUnit, units, false);
			((TextBlock)((Decorator)grid.Children[row + 1]).Child).Text =
				Utilities.GetUnitString(Constants.densityUnit, units, false);
			((TextBlock)((Decorator)grid.Children[row + 2]).Child).Text =
				Utilities.GetUnitString(Constants.stressUnit, units, false);
			//row +3
			((TextBlock)((Decorator)grid.Children[row + 4]).Child).Text =
				Utilities.GetUnitString(Constants.stressUnit, units, false);
			((TextBlock)((Decorator)grid.Children[row + 5]).Child).Text =
				Utilities.GetUnitString(Constants.stressUnit, units, false);
			((TextBlock)((Decorator)grid.Children[row + 6]).Child).Text =
				Utilities.GetUnitString(Constants.bearingUnit, units, false);
			//row +7
		}
		//**************************************

		public double GetMaxTextLineLength(App app, MainWindow mainWindow, int column, double fontSize,
			FontWeight fontWeight, int units)
		{
			// Returns the widest measured width among the strings shown in the requested column.
			// Columns other than 0, 1 and 3 measure nothing and return 0.
			double length = 0;
			string text;

			switch (column)
			{
				case 0://title
					text = Resources.ResultsFcTitle;
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Resources.ResultsConcreteWeightTitle;
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Resources.ResultsFmTitle;
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Resources.ResultsMasonryBlockWeightTitle;
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Resources.ResultsFyTitle;
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Resources.ResultsFsTitle;
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Resources.ResultsAllowableSoilBearingTitle;
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Resources.ResultsCoefficientFrictionTitle;
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					break;
				case 1://value
					// These strings are built exactly as DrawResultsPageMaterialProperties builds
					// them, using the same units and the same N1 or N2 formats. That keeps the
					// measured widths equal to the displayed text.
					text = Utilities.ConvertUnit(fc, Constants.stressUnit, units, Constants.fromDefaultUnit).ToString("N1");
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Utilities.ConvertUnit(concreteWeight, Constants.densityUnit, units, Constants.fromDefaultUnit).ToString("N1");
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Utilities.ConvertUnit(fm, Constants.stressUnit, units, Constants.fromDefaultUnit).ToString("N1");
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = app.masonryBlockWeightList[masonryBlockWeight].GetWeight();
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Utilities.ConvertUnit(fy, Constants.stressUnit, units, Constants.fromDefaultUnit).ToString("N1");
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Utilities.ConvertUnit(fs, Constants.stressUnit, units, Constants.fromDefaultUnit).ToString("N1");
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Utilities.ConvertUnit(allowableSoilBearing, Constants.bearingUnit, units, Constants.fromDefaultUnit).ToString("N1");
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = coefficientFriction.ToString("N2");
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					break;
				case 3://units
					// Only the three distinct unit strings are measured, because the grid repeats
					// the stress unit across several rows.
					text = Utilities.GetUnitString(Constants.stressUnit, units, false);
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Utilities.GetUnitString(Constants.densityUnit, units, false);
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					text = Utilities.GetUnitString(Constants.bearingUnit, units, false);
					length = Math.Max(length, mainWindow.MeasureText(text, fontSize, fontWeight));
					break;
			}
			return length;
		}
		//*********************************************
	}
}
