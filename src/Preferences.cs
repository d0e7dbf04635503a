/*
 * Keeps one set of program-wide values: units, building code and load-combination choices,
 * overturning and sliding safety factors, minimum steel ratios, material strengths and weights,
 * allowable soil bearing and friction coefficient. Each new instance starts from the application's
 * saved settings. SetPreferences replaces every value at once and then calls
 * SetPropertiesSettings, which writes the title block text and all values back into those settings
 * and saves them, so the next new instance starts from what was last set. Copy returns an
 * independent duplicate, title block included, by a binary serialization round trip, which is why
 * the class is marked Serializable.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace RetainMaster
{
    /// <summary>
    /// Preferences class, designed to describe program-level preferences, program settings.
    /// </summary>
    [Serializable()]
    public class Preferences
    {
        /// <summary>
        /// Built by the constructor and handed out by reference through GetTitleBlock, so any
        /// caller's edits change this object directly and are persisted by the next
        /// SetPropertiesSettings call.
        /// </summary>
        private TitleBlock titleBlock;
        /// <summary>
        /// Each initializer below reads the stored application setting when an instance is
        /// constructed, before the constructor body runs, so a new instance reflects whatever was
        /// last saved.
        /// </summary>
        private int units = Properties.Settings.Default.Units;
        private int buildingCode = Properties.Settings.Default.BuildingCode;
        private int stabilityLoadCombinations = Properties.Settings.Default.StabilityLoadCombinations;
        private int masonryLoadCombinations = Properties.Settings.Default.MasonryLoadCombinations;
        private int concreteLoadCombinations = Properties.Settings.Default.ConcreteLoadCombinations;
        private bool neglectHeelBearing = Properties.Settings.Default.NeglectHeelBearing;
        private double safetyFactorOverTurning = Properties.Settings.Default.SafetyFactorOverTurning;
        private double safetyFactorOverTurningSeismic = Properties.Settings.Default.SafetyFactorOverTurningSeismic;
        private double safetyFactorSliding = Properties.Settings.Default.SafetyFactorSliding;
        private double safetyFactorSlidingSeismic = Properties.Settings.Default.SafetyFactorSlidingSeismic;
        private double minSteelFooting = Properties.Settings.Default.MinSteelFooting;
        private double minSteelConcreteWall = Properties.Settings.Default.MinSteelConcreteWall;
        private double minSteelMasonryWall = Properties.Settings.Default.MinSteelMasonryWall;
        private double minTsSteelFooting = Properties.Settings.Default.MinTsSteelFooting;
        private double minTsSteelConcreteWall = Properties.Settings.Default.MinTsSteelConcreteWall;
        private double minTsSteelMasonryWall = Properties.Settings.Default.MinTsSteelMasonryWall;
        private double fc = Properties.Settings.Default.Fc;
        private double concreteWeight = Properties.Settings.Default.ConcreteWeight;
        private double fm = Properties.Settings.Default.Fm;
        private int masonryBlockWeight = Properties.Settings.Default.MasonryBlockWeight;
        private double fy = Properties.Settings.Default.Fy;
        private double fs = Properties.Settings.Default.Fs;
        private double allowableSoilBearing = Properties.Settings.Default.AllowableSoilBearing;
        private double coefficientFriction = Properties.Settings.Default.CoefficientFriction;

        /// <summary>
        /// This method knows how to initialize member fields
        /// </summary>
        public Preferences()
        {
            // Initialize the title block user preferences
            titleBlock = new TitleBlock();
        }

        /// <summary>
        /// Serializes the whole object graph to memory and reads it back, giving a new Preferences
        /// and a new TitleBlock that share no references with this one, so edits to the copy leave
        /// the original untouched. Deserialization takes values from the stream rather than
        /// rerunning the field initializers, so the copy holds this instance's current values even
        /// if the stored settings differ.
        /// </summary>
        public Preferences Copy()
        {
            using (MemoryStream memStream = new MemoryStream())
            {
                BinaryFormatter binFormatter = new BinaryFormatter();
                binFormatter.Serialize(memStream, this);
                // Rewinds to the start of the stream; without it Deserialize would begin reading
                // at the end of the data just written and fail.
                memStream.Position = 0;
                return (Preferences)binFormatter.Deserialize(memStream);
            }
        }
        /// <summary>
        /// Method called to get Title Block
        /// </summary>
        public TitleBlock GetTitleBlock()
        {
            // Returns the live instance rather than a copy, so changes made through it affect this
            // Preferences.
            return titleBlock;
        }

        /// <summary>
        /// Sets Preferences
        /// </summary>
        /// <param name="titleBlock1"></param>
        /// <param name="titleBlock2"></param>
        /// <param name="titleBlock3"></param>
        /// <param name="titleBlock4"></param>
        /// <param name="titleBlock5"></param>
        public void SetPreferences(string titleBlock1, string titleBlock2, string titleBlock3, string titleBlock4, string titleBlock5,
            int units, int buildingCode, int stabilityLoadCombinations, int masonryLoadCombinations, int concreteLoadCombinations, bool neglectHeelBearing, 
            double safetyFactorOverTurning, double safetyFactorOverTurningSeismic, double safetyFactorSliding, double safetyFactorSlidingSeismic, 
            double minSteelFooting, double minSteelConcreteWall, double minSteelMasonryWall, 
            double minTsSteelFooting, double minTsSteelConcreteWall, double minTsSteelMasonryWall, 
            double fc, double concreteWeight, double fm, int masonryBlockWeight, double fy, double fs, double allowableSoilBearing, double coefficientFriction)
        {
            // The five title block strings go to the TitleBlock's own setter; all the remaining
            // arguments map one to one onto the fields below.
            titleBlock.SetTitleBlock(titleBlock1, titleBlock2, titleBlock3, titleBlock4, titleBlock5);
            // Each parameter has the same name as its field, so the this qualifier is required;
            // without it the assignment would target the parameter and the field would keep its
            // old value.
            this.units = units;
            this.buildingCode = buildingCode;
            this.stabilityLoadCombinations = stabilityLoadCombinations;
            this.masonryLoadCombinations = masonryLoadCombinations;
            this.concreteLoadCombinations = concreteLoadCombinations;
            this.neglectHeelBearing = neglectHeelBearing;
            this.safetyFactorOverTurning = safetyFactorOverTurning;
            this.safetyFactorOverTurningSeismic = safetyFactorOverTurningSeismic;
            this.safetyFactorSliding = safetyFactorSliding;
            this.safetyFactorSlidingSeismic = safetyFactorSlidingSeismic;
            this.minSteelFooting = minSteelFooting;
            this.minSteelConcreteWall = minSteelConcreteWall;
            this.minSteelMasonryWall = minSteelMasonryWall;
            this.minTsSteelFooting = minTsSteelFooting;
            this.minTsSteelConcreteWall = minTsSteelConcreteWall;
            this.minTsSteelMasonryWall = minTsSteelMasonryWall;
            this.fc = fc;
            this.concreteWeight = concreteWeight;
            this.fm = fm;
            this.masonryBlockWeight = masonryBlockWeight;
            this.fy = fy;
            this.fs = fs;
            this.allowableSoilBearing = allowableSoilBearing;
            this.coefficientFriction = coefficientFriction;
            //Save settings
            SetPropertiesSettings();
        }

        /// <summary>
        /// This method sets our program settings, where our program remembers states 
        /// </summary>
        public void SetPropertiesSettings()
        {
            // Instantiate title block local variables, used as "out" when calling titleblock.gettitleblock method
            string titleBlock1 = "";
            // The empty starting values never reach the settings, because C# requires
            // GetTitleBlock to assign every out parameter before it returns.
            string titleBlock2 = "";
            string titleBlock3 = "";
            string titleBlock4 = "";
            string titleBlock5 = "";
            // Reads the current title block text through out parameters so it can be stored under
            // the TitleBlock1 to TitleBlock5 settings.
            titleBlock.GetTitleBlock(out titleBlock1, out titleBlock2, out titleBlock3, out titleBlock4, out titleBlock5);
            // Update Title Block settings
            Properties.Settings.Default.TitleBlock1 = titleBlock1;
            Properties.Settings.Default.TitleBlock2 = titleBlock2;
            Properties.Settings.Default.TitleBlock3 = titleBlock3;
            Properties.Settings.Default.TitleBlock4 = titleBlock4;
            Properties.Settings.Default.TitleBlock5 = titleBlock5;
            // Update other program settings
            Properties.Settings.Default.Units = units;
            // The order of these assignments does not matter, since each one only changes the
            // in-memory settings object until Save runs at the end of the method.
            Properties.Settings.Default.Fc = fc;
            Properties.Settings.Default.ConcreteWeight = concreteWeight;
            Properties.Settings.Default.Fm = fm;
            Properties.Settings.Default.MasonryBlockWeight = masonryBlockWeight;
            Properties.Settings.Default.Fy = fy;
            Properties.Settings.Default.Fs = fs;
            Properties.Settings.Default.AllowableSoilBearing = allowableSoilBearing;
            Properties.Settings.Default.CoefficientFriction = coefficientFriction; 
            // These setting names match the ones read by the field initializers, so each value
            // written here becomes the starting value of the next Preferences instance.
            Properties.Settings.Default.BuildingCode = buildingCode;
            Properties.Settings.Default.StabilityLoadCombinations = stabilityLoadCombinations;
            Properties.Settings.Default.MasonryLoadCombinations = masonryLoadCombinations;
            Properties.Settings.Default.ConcreteLoadCombinations = concreteLoadCombinations; 
            Properties.Settings.Default.NeglectHeelBearing = neglectHeelBearing;
            Properties.Settings.Default.SafetyFactorOverTurning = safetyFactorOverTurning;
            Properties.Settings.Default.SafetyFactorOverTurningSeismic = safetyFactorOverTurningSeismic;
            Properties.Settings.Default.SafetyFactorSliding = safetyFactorSliding;
            Properties.Settings.Default.SafetyFactorSlidingSeismic = safetyFactorSlidingSeismic; 
            Properties.Settings.Default.MinSteelFooting = minSteelFooting;
            Properties.Settings.Default.MinSteelConcreteWall = minSteelConcreteWall;
            Properties.Settings.Default.MinSteelMasonryWall = minSteelMasonryWall;
            
            // The transverse minimums are stored alongside the other minimum steel values, so
            // together the assignments cover every field the class holds.
            Properties.Settings.Default.MinTsSteelFooting = minTsSteelFooting;
            Properties.Settings.Default.MinTsSteelConcreteWall = minTsSteelConcreteWall;
            // Nothing is written to storage until the Save call below, so an exception in any
            // earlier assignment leaves the previously saved settings in place.
            Properties.Settings.Default.MinTsSteelMasonryWall = minTsSteelMasonryWall;
            // Save settings
            Properties.Settings.Default.Save();
        }
    }
}
