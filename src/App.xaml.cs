using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using RetainMaster.Properties;

namespace RetainMaster
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Soil analysis type ids (equivalent fluid pressure, Coulomb, at-rest) as Loads compares them.
        /// </summary>
        public const int analysisTypeEfp = Constants.soilAnalysisTypeEpfId,
            analysisTypeCoulomb = Constants.soilAnalysisTypeCoulombId,
            analysisTypeAtRest = Constants.soilAnalysisTypeAtRestId;
        public int applicationVersionMajor;
        public int applicationVersionRelease;
        public string applicationName = "";
        public string applicationCopyright = "";
        public string applicationVersion = "";
        /// <summary>
        /// Path of the file to open at launch; after OnStartup it holds the first command-line
        /// argument, or stays empty when there is none.
        /// </summary>
        public string openFile = "";

        /// <summary>
        /// Both objects are created in the constructor before any table loads, so they exist by the
        /// time OnStartup runs.
        /// </summary>
        public Mrus mrus;
        public Preferences preferences;
        /// <summary>
        /// Each list from here down is built once in the constructor and is not reassigned anywhere
        /// else in this class.
        /// </summary>
        public List<Units> unitsList;
        public List<Rebar> rebarUsList;
        public List<Rebar> rebarSiList;
        public List<MasonryDimensions> masonryDimensionsList;
        public List<MasonryRebarSpacing> masonryRebarSpacingList;
        public List<MasonryRebarCl> masonryRebarClList;
        public List<MasonryBlockWeight> masonryBlockWeightList;
        public List<MasonryProperties> masonryPropertiesList;
        public List<MaterialType> materialTypesList;
        public List<SoilAnalysisType> soilAnalysisTypesList;
        public List<BuildingCode> buildingCodeList;
        public List<LoadCombinationType> stabilityLoadCombinationsTypeList;
        public List<LoadCombinationType> masonryLoadCombinationsTypeList;
        public List<LoadCombinationType> concreteLoadCombinationsTypeList;
       
        public App()
        {
            AssemblyInformation info = new AssemblyInformation(Assembly.GetEntryAssembly());
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            
            applicationName = version.FileDescription;
            applicationVersion = version.FileVersion;
            applicationVersionMajor = version.FileMajorPart;
            // Release reads FilePrivatePart, the fourth number of the file version, not
            // FileMinorPart, the second; major is the first number.
            applicationVersionRelease = version.FilePrivatePart;
            applicationCopyright = info.Copyright;

            // Everything loads in the constructor, so the tables are ready before OnStartup and
            // before any window reads them. No Load method reads another's list, so their order
            // can change freely.
            mrus = new Mrus();
            preferences = new Preferences();
            
            LoadUnits();
            LoadRebar();
            LoadMasonryDimensions();
            LoadMasonryRebarSpacing();
            LoadMasonryRebarCl();
            LoadMasonryBlockWeight();
            LoadMasonryProperties();
            LoadMaterialTypes();
            LoadSoilAnalysisTypes();
            LoadBuildingCodes();
            LoadLoadCombinationsTypes();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Class handlers apply to every TextBox in the application, including ones created
            // later, so no window needs its own code for this. Tabbing in or double-clicking
            // selects the whole contents, and typing then replaces it.
            EventManager.RegisterClassHandler(typeof(TextBox), UIElement.GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText));
            EventManager.RegisterClassHandler(typeof(TextBox), Control.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText));

            // Only the first argument is kept; any further arguments are ignored.
            if (e.Args.Length != 0)
            {
                openFile = e.Args[0];
            }
            else
            {
                openFile = "";
            }

            // Called last because the base method raises the Startup event, and its handlers
            // should already see openFile set.
            base.OnStartup(e);
        }


        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            // The handler is registered only for TextBox, but the cast is still checked, so a
            // sender of any other type does nothing.
            var textBox = sender as TextBox;
            if (textBox != null) textBox.SelectAll();
        }

        public List<Rebar> GetRebarList(int units)
        {
            // Any units value other than englishUnits gets the SI list, not just the SI id. The
            // field itself is returned, not a copy.
            return units == Constants.englishUnits ? rebarUsList : rebarSiList; //0=English, 1=SI
        }

        public List<MasonryRebarSpacing> GetMasonryRebarSpacingList()
        {
            // Returns the shared list instance, as do the two getters below, so edits made through
            // them change the table for all callers.
            return masonryRebarSpacingList; 
        }

        public List<MasonryDimensions> GetMasonryDimensionsList()
        {
            return masonryDimensionsList;
        }

        public List<MasonryProperties> GetMasonryPropertiesList()
        {
            return masonryPropertiesList;
        }

        private void LoadUnits()
        {
            // Each entry pairs a unit id from Constants with its localized display name.
            unitsList = new List<Units>
            {
                new Units(Constants.englishUnits, RetainMaster.Properties.Resources.UnitsEnglishName),
                new Units(Constants.siUnits, RetainMaster.Properties.Resources.UnitsSiName)
            };
            
        }


        private void LoadRebar()
        {
            // Ids run 0–9 and equal each entry's list index. Entry 0 has its own name and zeros in
            // every numeric argument, unlike all the other rows.
            rebarUsList = new List<Rebar>
            {
                new Rebar(0, RetainMaster.Properties.Resources.RebarNameCalc, 0, 0, 0, 0),
                new Rebar(1, RetainMaster.Properties.Resources.RebarName3, 0.375, 0.375, 0.11, 1),
                new Rebar(2, RetainMaster.Properties.Resources.RebarName4, 0.500, 0.500, 0.20, 2),
                new Rebar(3, RetainMaster.Properties.Resources.RebarName5, 0.625, 0.625, 0.31, 2),
                new Rebar(4, RetainMaster.Properties.Resources.RebarName6, 0.750, 0.750, 0.44, 3),
                new Rebar(5, RetainMaster.Properties.Resources.RebarName7, 0.875, 0.875, 0.60, 4),
                new Rebar(6, RetainMaster.Properties.Resources.RebarName8, 1.000, 1.000, 0.79, 4),
                new Rebar(7, RetainMaster.Properties.Resources.RebarName9, 1.125, 1.128, 1.00, 5),
                new Rebar(8, RetainMaster.Properties.Resources.RebarName10, 1.250, 1.270, 1.27, 6),
                new Rebar(9, RetainMaster.Properties.Resources.RebarName11, 1.375, 1.410, 1.56, 6),
            }; 

            // The SI table has seven entries with ids 0–6, fewer than the ten US entries. Here too
            // id 0 is the entry with all-zero numbers.
            rebarSiList = new List<Rebar>
            {
                new Rebar(0, RetainMaster.Properties.Resources.RebarNameCalcM, 0, 0, 0, 0),
                new Rebar(1, RetainMaster.Properties.Resources.RebarName10M, 10, 0.445, 0.155, 2),
                new Rebar(2, RetainMaster.Properties.Resources.RebarName15M, 15, 0.630, 0.310, 3),
                new Rebar(3, RetainMaster.Properties.Resources.RebarName20M, 20, 0.768, 0.465, 4),
                new Rebar(4, RetainMaster.Properties.Resources.RebarName25M, 25, 0.992, 0.775, 6),
                new Rebar(5, RetainMaster.Properties.Resources.RebarName30M, 30, 1.177, 1.085, 8),
                new Rebar(6, RetainMaster.Properties.Resources.RebarName35M, 35, 1.406, 1.550, 9),
            };
        }

        public int GetEquivalentUsSiRebarSize(int currentRebarSize, int newUnits)
        {   
            // currentRebarSize is an id in the table of the units being left. Switching to English
            // searches the SI table; switching to any other value searches the US table.
            List<Rebar> rebarList = null;
            
            if (newUnits == Constants.englishUnits) //english units
            {
                rebarList = rebarSiList;
            }
            else
            {
                rebarList = rebarUsList;
            }

            // Linear search by id, where the first match wins and that rebar supplies the id to
            // use in the other table. For example, moving to SI with current id 3 finds the US
            // entry with id 3 and returns what its GetEquivalentUsSiRebarSize gives.
            foreach(Rebar rebar in rebarList)
            {
                if (rebar.GetRebarId() == currentRebarSize)
                {
                    return rebar.GetEquivalentUsSiRebarSize();
                }
            }

            // An id with no match yields 0, the same id as the first entry of each table, so an
            // unknown size maps to that entry instead of raising an error.
            return 0;
        }

        private void LoadMasonryDimensions()
        {
            // Ids 0–5 equal the list indexes, and the second argument rises by 2 per row, from 6
            // to 16.
            masonryDimensionsList = new List<MasonryDimensions>
            {
                new MasonryDimensions(0, 6, 152, 5.625, 2.125, 3.50, 1.000, 1.000),
                new MasonryDimensions(1, 8, 203, 7.625, 2.375, 5.25, 1.250, 1.000),
                new MasonryDimensions(2, 10, 254, 9.625, 2.375, 7.25, 1.250, 1.125),
                new MasonryDimensions(3, 12, 305, 11.625, 2.375, 9.25, 1.250, 1.125),
                new MasonryDimensions(4, 14, 356, 13.625, 2.375, 11.25, 1.250, 1.125),
                new MasonryDimensions(5, 16, 406, 15.625, 2.375, 13.25, 1.250, 1.125),
            };
        }

        private void LoadMasonryRebarSpacing()
        {
            // Ids 0–5 equal the list indexes, and the second argument rises in steps of 8, from 8
            // to 48.
            masonryRebarSpacingList = new List<MasonryRebarSpacing>
            {
                new MasonryRebarSpacing(0, 8.0, 203.0),
                new MasonryRebarSpacing(1, 16.0, 406.0),
                new MasonryRebarSpacing(2, 24.0, 610.0),
                new MasonryRebarSpacing(3, 32.0, 813.0),
                new MasonryRebarSpacing(4, 40.0, 1016.0),
                new MasonryRebarSpacing(5, 48.0, 1219.0),
            };
        }

        private void LoadMasonryRebarCl()
        {
            // These ids come from Constants, not from list position, so look up entries by id
            // rather than assuming the ids match indexes. The same holds for the block weight,
            // material, soil and code tables below.
            masonryRebarClList = new List<MasonryRebarCl>
            {
                new MasonryRebarCl(Constants.masonryRebarClIdCenter, RetainMaster.Properties.Resources.MasonryRebarClLocationCenter),
                new MasonryRebarCl(Constants.masonryRebarClIdEdge, RetainMaster.Properties.Resources.MasonryRebarClLocationEdge),
                new MasonryRebarCl(Constants.masonryRebarClIdOther, RetainMaster.Properties.Resources.MasonryRebarClLocationOther),
            };
        }

        private void LoadMasonryBlockWeight()
        {
            // Three weight choices, each pairing a Constants id with a localized name.
            masonryBlockWeightList = new List<MasonryBlockWeight>
            {
                new MasonryBlockWeight(Constants.masonryBlockWeightIdLight, RetainMaster.Properties.Resources.MasonryBlockWeightLightName),
                new MasonryBlockWeight(Constants.masonryBlockWeightIdMedium, RetainMaster.Properties.Resources.MasonryBlockWeightMediumName),
                new MasonryBlockWeight(Constants.masonryBlockWeightIdNormal, RetainMaster.Properties.Resources.MasonryBlockWeightNormalName),
            };
        }

        private void LoadMasonryProperties()
        {
            // Thirty-six rows, in which the second and third arguments each run 0–5 and together
            // cover every pair exactly once. The first argument equals second × 6 + third and is
            // also the list index; for example, second 2 and third 2 give id 14. The second
            // argument takes the same values as the masonryDimensionsList ids, and the third the
            // same values as the masonryRebarSpacingList ids, so the entry for a pair can be read
            // directly at that index.
            masonryPropertiesList = new List<MasonryProperties>
            {
                new MasonryProperties(0, 0, 0, 5.625, 178.0, 1.624, 58.0, 60.0, 64.0),
                new MasonryProperties(1, 0, 1, 3.883, 155.1, 1.824, 41.0, 43.0, 47.0),
                new MasonryProperties(2, 0, 2, 3.258, 146.8, 1.938, 35.0, 37.0, 41.0),
                new MasonryProperties(3, 0, 3, 2.942, 142.7, 2.011, 32.0, 34.0, 39.0),
                new MasonryProperties(4, 0, 4, 2.750, 140.2, 2.061, 31.0, 33.0, 37.0),
                new MasonryProperties(5, 0, 5, 2.625, 138.6, 2.098, 30.0, 32.0, 36.0),
                new MasonryProperties(6, 1, 0, 7.625, 443.3, 2.201, 78.0, 81.0, 86.0),
                new MasonryProperties(7, 1, 1, 5.167, 378.6, 2.471, 55.0, 57.0, 63.0),
                new MasonryProperties(8, 1, 2, 4.275, 355.3, 2.632, 47.0, 49.0, 55.0),
                new MasonryProperties(9, 1, 3, 3.833, 343.7, 2.733, 43.0, 45.0, 51.0),
                new MasonryProperties(10, 1, 4, 3.567, 336.7, 2.805, 40.0, 43.0, 48.0),
                new MasonryProperties(11, 1, 5, 3.392, 332.0, 2.856, 39.0, 41.0, 47.0),
                new MasonryProperties(12, 2, 0, 9.625, 891.7, 2.779, 100.0, 103.0, 109.0),
                new MasonryProperties(13, 2, 1, 6.233, 719.3, 3.101, 68.0, 71.0, 77.0),
                new MasonryProperties(14, 2, 2, 4.983, 656.2, 3.313, 57.0, 60.0, 66.0),
                new MasonryProperties(15, 2, 3, 4.367, 624.6, 3.453, 51.0, 54.0, 61.0),
                new MasonryProperties(16, 2, 4, 3.992, 605.7, 3.556, 48.0, 51.0, 58.0),
                new MasonryProperties(17, 2, 5, 3.742, 593.1, 3.635, 46.0, 49.0, 55.0),
                new MasonryProperties(18, 3, 0, 11.625, 1571.0, 3.356, 121.0, 125.0, 132.0),
                new MasonryProperties(19, 3, 1, 7.275, 1208.9, 3.721, 80.0, 84.0, 90.0),
                new MasonryProperties(20, 3, 2, 5.683, 1076.3, 3.973, 66.0, 70.0, 77.0),
                new MasonryProperties(21, 3, 3, 4.892, 1010.1, 4.148, 59.0, 63.0, 70.0),
                new MasonryProperties(22, 3, 4, 4.408, 970.3, 4.283, 55.0, 59.0, 66.0),
                new MasonryProperties(23, 3, 5, 4.092, 943.8, 4.384, 53.0, 56.0, 63.0),
                new MasonryProperties(24, 4, 0, 13.625, 2529.4, 3.933, 143.0, 147.0, 154.0),
                new MasonryProperties(25, 4, 1, 8.333, 1873.2, 4.330, 93.0, 96.0, 104.0),
                new MasonryProperties(26, 4, 2, 6.383, 1632.9, 4.617, 76.0, 80.0, 87.0),
                new MasonryProperties(27, 4, 3, 5.408, 1512.8, 4.828, 67.0, 71.0, 79.0),
                new MasonryProperties(28, 4, 4, 4.833, 1440.7, 4.984, 62.0, 66.0, 74.0),
                new MasonryProperties(29, 4, 5, 4.442, 1392.7, 5.112, 59.0, 63.0, 70.0),
                new MasonryProperties(30, 5, 0, 15.625, 3814.7, 4.511, 164.0, 168.0, 177.0),
                new MasonryProperties(31, 5, 1, 9.367, 2737.2, 4.935, 105.0, 109.0, 118.0),
                new MasonryProperties(32, 5, 2, 7.083, 2342.7, 5.250, 85.0, 90.0, 98.0),
                new MasonryProperties(33, 5, 3, 5.933, 2145.5, 5.489, 76.0, 80.0, 88.0),
                new MasonryProperties(34, 5, 4, 5.250, 2027.1, 5.672, 70.0, 74.0, 82.0),
                new MasonryProperties(35, 5, 5, 4.792, 1948.2, 5.821, 66.0, 70.0, 78.0),
            };
        }

        private void LoadMaterialTypes()
        {
            // Two material choices, each id paired with its localized name.
            materialTypesList = new List<MaterialType>
            {
                new MaterialType(Constants.materialTypesConcreteId, RetainMaster.Properties.Resources.MaterialTypesConcreteName),
                new MaterialType(Constants.materialTypesMasonryId, RetainMaster.Properties.Resources.MaterialTypesMasonryName),
            };
        }

        private void LoadSoilAnalysisTypes()
        {
            // Four entries, including a Rankine type that has no alias among the analysis-type
            // constants at the top of this class.
            soilAnalysisTypesList = new List<SoilAnalysisType>
            {
                new SoilAnalysisType(Constants.soilAnalysisTypeEpfId, RetainMaster.Properties.Resources.SoilAnalysisTypeEpfName),
                new SoilAnalysisType(Constants.soilAnalysisTypeCoulombId, RetainMaster.Properties.Resources.SoilAnalysisTypeCoulombName),
                new SoilAnalysisType(Constants.soilAnalysisTypeRankineId, RetainMaster.Properties.Resources.SoilAnalysisTypeRankineName),
                new SoilAnalysisType(Constants.soilAnalysisTypeAtRestId, RetainMaster.Properties.Resources.SoilAnalysisTypeAtRestName),
            };
        }

        private void LoadBuildingCodes()
        {
            // Entries follow the code editions in ascending order, and each id comes from
            // Constants.
            buildingCodeList = new List<BuildingCode>
            {
                new BuildingCode(Constants.buildingCodeIbc2009Id, RetainMaster.Properties.Resources.BuildingCodeIbc2009Name),
                new BuildingCode(Constants.buildingCodeIbc2012Id, RetainMaster.Properties.Resources.BuildingCodeIbc2012Name),
                new BuildingCode(Constants.buildingCodeIbc2015Id, RetainMaster.Properties.Resources.BuildingCodeIbc2015Name),
                new BuildingCode(Constants.buildingCodeIbc2018Id, RetainMaster.Properties.Resources.BuildingCodeIbc2018Name)
            };
        }

        private void LoadLoadCombinationsTypes()
        {
            // The stability list has four entries, while the masonry and concrete lists below have
            // three each. Each list draws its ids from its own group of Constants.
            stabilityLoadCombinationsTypeList = new List<LoadCombinationType>
            {
                new LoadCombinationType(Constants.stabilityLoadCombinationIbcId, RetainMaster.Properties.Resources.StabilityLoadCombinationIbcName),
                new LoadCombinationType(Constants.stabilityLoadCombinationStandardId, RetainMaster.Properties.Resources.StabilityLoadCombinationStandardName),
                new LoadCombinationType(Constants.stabilityLoadCombinationAlternateId, RetainMaster.Properties.Resources.StabilityLoadCombinationAlternateName),
                new LoadCombinationType(Constants.stabilityLoadCombinationAllThreeId, RetainMaster.Properties.Resources.StabilityLoadCombinationAllThreeName),
            };

            masonryLoadCombinationsTypeList = new List<LoadCombinationType>
            {
                new LoadCombinationType(Constants.masonryLoadCombinationStandardId, RetainMaster.Properties.Resources.MasonryLoadCombinationStandardName),
                new LoadCombinationType(Constants.masonryLoadCombinationAlternateId, RetainMaster.Properties.Resources.MasonryLoadCombinationAlternateName),
                new LoadCombinationType(Constants.masonryLoadCombinationBothId, RetainMaster.Properties.Resources.MasonryLoadCombinationBothName),
            };

            concreteLoadCombinationsTypeList = new List<LoadCombinationType>
            {
                new LoadCombinationType(Constants.concreteLoadCombinationStandardId, RetainMaster.Properties.Resources.ConcreteLoadCombinationStandardName),
                new LoadCombinationType(Constants.concreteLoadCombinationAlternateId, RetainMaster.Properties.Resources.ConcreteLoadCombinationAlternateName),
                new LoadCombinationType(Constants.concreteLoadCombinationBothId, RetainMaster.Properties.Resources.ConcreteLoadCombinationBothName),
            };
        }
    }
}
