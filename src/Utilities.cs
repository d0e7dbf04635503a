/*
 * Static helpers that check dialog values, convert and format engineering quantities, and draw
 * labels, lines and dots on WPF canvases. Quantities are held in English default units, and
 * ConvertUnit turns them into SI only when the units argument is not English. IsDialogError,
 * CreateValueString and RoundAsSpacing all rely on ConvertUnit. CreateValueString adds suffixes
 * from GetUnitString or, for English feet and inch types, builds fraction text with FracFootString
 * and FracInchString, which reduce sixteenths through FindDenominator. DrawCanvasTextBlock and
 * CreateRebarString build their text with CreateValueString, and the class has no fields, so the
 * methods share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace RetainMaster
{
    internal static class Utilities
    {
        /// <summary>
        /// IsDialogError codes of the heel soil dialog: value &lt;= 0, and value outside min..max.
        /// </summary>
        public enum ErrorType { MinError = Constants.errorLTEZero, MinMaxError = Constants.errorLTMinGTMax }

        /// <summary>
        /// IsDialogError codes of the toe soil dialog: value &lt;= 0, and value outside min..max.
        /// </summary>
        public enum Tests { GreaterThanZero = Constants.errorLTEZero, WithinRange = Constants.errorLTMinGTMax }

        /// <summary>
        /// Unit types of the toe soil dialog; None goes with error checks that show the value unconverted.
        /// </summary>
        public enum Units
        {
            /// <summary>
            /// Each member holds a Constants unit code, so casting it to int gives the unitType
            /// value that ConvertUnit, GetUnitString and IsDialogError take.
            /// </summary>
            Length = Constants.heightDecimalUnit,
            UnitWeight = Constants.densityUnit,
            UnitWeight1 = Constants.efpUnit,
            Angle = Constants.slopeSymbolUnit,
            /// <summary>
            /// None carries 0, the same value as the unitType default of IsDialogError.
            /// </summary>
            None = 0
        }

        /// <summary>
        /// Load combination lists of the results grids: stability, masonry and concrete.
        /// </summary>
        public enum StemLoadType
        {
            /// <summary>
            /// Members carry list-type codes from Constants: Plain the stability list, Masonry the
            /// masonry list and Seismic the concrete list.
            /// </summary>
            Plain = Constants.stabilityLoadCombinationsListType,
            Masonry = Constants.masonryLoadCombinationsListType,
            Seismic = Constants.concreteLoadCombinationsListType
        }

        /// <summary>
        /// Unit types of the masonry results grid unit row.
        /// </summary>
        public enum UnitsStringType
        {
            /// <summary>
            /// Members carry unitType codes, so a cast to int can be passed straight to
            /// GetUnitString for the unit row.
            /// </summary>
            Length = Constants.thicknessDecimalUnit,
            ForcePerLength = Constants.shearAxialUnit,
            MomentPerLength = Constants.momentUnit,
            Stress = Constants.stressUnit
        }

        /// <summary>
        /// Shows a message box and returns true when value breaks the rule chosen by errorCheckType;
        /// otherwise it returns false. Codes: 0 is value &lt;= 0, 1 and 2 are below or at the
        /// minimum, 3 and 4 are above or at the maximum, and 5 to 7 are ranges with different open
        /// ends. Code 8 always reports an error, and an unknown code never does.
        /// </summary>
        public static bool IsDialogError(int errorCheckType, double value, double minimum = 0, double maximum = 0, int unitType = 0, int units = 0, string digits = "")
        // Function to check if the given value is valid
        {
            // The cast expects the running Application to be App; its applicationName becomes the
            // caption of the message box.
            var app = (App)Application.Current;
            string translatedString = "";
            // The value is converted to the display units only for the message text; every
            // comparison below uses the unconverted value, so minimum and maximum must be passed
            // in the same default units. An empty digits string formats with the general format.
            string valueText = ConvertUnit(value, unitType, units, Constants.fromDefaultUnit).ToString(digits);

            // Example for errorLTEMinGTMax with minimum 0 and maximum 10: 0 fails because the
            // lower end is open, 10 passes because the upper end is closed, and 10.5 fails.
            switch (errorCheckType)
            {
                case Constants.errorLTEZero:
                    if (value <= 0.0)
                    {
                        translatedString = String.Format(Properties.Resources.DialogLTEZeroError, valueText);
                    }
                    break;
                case Constants.errorLTMin:
                    if (value < minimum)
                    {
                        translatedString = String.Format(Properties.Resources.DialogLTMinError, valueText, ConvertUnit(minimum, unitType, units, Constants.fromDefaultUnit).ToString(digits));
                    }
                    break;
                case Constants.errorLTEMin:
                    if (value <= minimum)
                    {
                        translatedString = String.Format(Properties.Resources.DialogLTEMinError, valueText, ConvertUnit(minimum, unitType, units, Constants.fromDefaultUnit).ToString(digits));
                    }
                    break;
                case Constants.errorGTMax:
                    if (value > maximum)
                    {
                        translatedString = String.Format(Properties.Resources.DialogGTMaxError, valueText, ConvertUnit(maximum, unitType, units, Constants.fromDefaultUnit).ToString(digits));
                    }
                    break;
                case Constants.errorGTEMax:
                    if (value >= maximum)
                    {
                        translatedString = String.Format(Properties.Resources.DialogGTEMaxError, valueText, ConvertUnit(maximum, unitType, units, Constants.fromDefaultUnit).ToString(digits));
                    }
                    break;
                case Constants.errorLTEMinGTEMax:
                    if (value <= minimum || value >= maximum)
                    {
                        translatedString = String.Format(Properties.Resources.DialogLTEMinGTEMaxError, valueText, ConvertUnit(minimum, unitType, units, Constants.fromDefaultUnit).ToString(digits), ConvertUnit(maximum, unitType, units, Constants.fromDefaultUnit).ToString(digits));
                    }
                    break;
                case Constants.errorLTEMinGTMax:
                    if (value <= minimum || value > maximum)
                    {
                        translatedString = String.Format(Properties.Resources.DialogLTEMinGTMaxError, valueText, ConvertUnit(minimum, unitType, units, Constants.fromDefaultUnit).ToString(digits), ConvertUnit(maximum, unitType, units, Constants.fromDefaultUnit).ToString(digits));
                    }
                    break;
                case Constants.errorLTMinGTMax:
                    if (value < minimum || value > maximum)
                    {
                        translatedString = String.Format(Properties.Resources.DialogLTMinGTMaxError, valueText, ConvertUnit(minimum, unitType, units, Constants.fromDefaultUnit).ToString(digits), ConvertUnit(maximum, unitType, units, Constants.fromDefaultUnit).ToString(digits));
                    }
                    break;
                // This case sets the message without looking at value, so the caller must already
                // have found that nothing was checked before calling.
                case Constants.errorAtLeastOneChecked:
                    translatedString = Properties.Resources.DialogAtLeastOneCheckedError;
                    break;
            }

            // Passing values and codes the switch does not handle both leave the string empty, so
            // the method returns false without showing anything.
            if (translatedString.Length > 0)
            {
                // MessageBox.Show blocks until the user closes the box, so the caller gets true
                // only after the message is dismissed.
                MessageBox.Show(translatedString, app.applicationName);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a calculation error code to its localized message; any code without a case returns
        /// an empty string rather than throwing.
        /// </summary>
        public static string GetCalculationErrorString(int calculationError)
        // Function to get the message of the given the calculation error
        {
            switch (calculationError)
            {
                case Constants.calculationBearingError:
                    return Properties.Resources.CalculationErrorBearing;
                case Constants.calculationEccGtL2Error:
                    return Properties.Resources.CalculationErrorEccGtL2;
                case Constants.calculationOtmError:
                    return Properties.Resources.CalculationErrorOtm;
                case Constants.calculationHorizontalReactionError:
                    return Properties.Resources.CalculationErrorHorizontalReaction;
                case Constants.calculationInfiniteAsError:
                    return Properties.Resources.CalculationErrorInfiniteAs;
                case Constants.calculationStemTensionError:
                    return Properties.Resources.CalculationErrorStemTension;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Chooses the abbreviation first by unit system and then by unit type. Any combination
        /// without a case, including a units value that is neither English nor SI, leaves the
        /// string empty, and with useParentheses that empty string still becomes "()".
        /// </summary>
        public static string GetUnitString(int unitType, int units, bool useParentheses = false)
        // Function to get the abbreviated unit strings
        {
            string unitString = "";

            switch (units)
            {
                case Constants.englishUnits:
                    switch (unitType)
                    {
                        case Constants.heightDecimalUnit:
                            unitString = Properties.Resources.UnitsFeet;
                            break;
                        case Constants.thicknessDecimalUnit:
                            unitString = Properties.Resources.UnitsInch;
                            break;
                        case Constants.shearAxialUnit:
                        case Constants.verticalHorizontalPointUnit:
                            unitString = Properties.Resources.UnitsLbPerFoot;
                            break;
                        case Constants.horizontalDistributedUnit:
                        case Constants.bearingUnit:
                        case Constants.surchargeUnit:
                            unitString = Properties.Resources.UnitsPsf;
                            break;
                        case Constants.momentUnit:
                        case Constants.momentLoadUnit:
                            unitString = Properties.Resources.UnitsLbFootPerFoot;
                            break;
                        case Constants.efpUnit:
                            unitString = Properties.Resources.UnitsPsfPerFoot;
                            break;
                        case Constants.densityUnit:
                            unitString = Properties.Resources.UnitsPcf;
                            break;
                        case Constants.slopeUnit:
                            unitString = Properties.Resources.UnitsDegree;
                            break;
                        case Constants.slopeSymbolUnit:
                            unitString = Properties.Resources.UnitsDegreeSymbol;
                            break;
                        case Constants.stressUnit:
                            unitString = Properties.Resources.UnitsPsi;
                            break;
                        case Constants.asSpacingUnit:
                            unitString = Properties.Resources.UnitsInch2PerFoot;
                            break;
                        case Constants.asUnit:
                            unitString = Properties.Resources.UnitsInch2;
                            break;
                    }
                    break;
                case Constants.siUnits:
                    switch (unitType)
                    {
                        case Constants.heightUnit:
                        case Constants.heightDecimalUnit:
                            unitString = Properties.Resources.UnitsM;
                            break;
                        case Constants.thicknessUnit:
                        case Constants.thicknessDecimalUnit:
                            unitString = Properties.Resources.UnitsMm;
                            break;
                        case Constants.shearAxialUnit:
                        case Constants.verticalHorizontalPointUnit:
                            unitString = Properties.Resources.UnitsKnPerM;
                            break;
                        case Constants.horizontalDistributedUnit:
                        case Constants.bearingUnit:
                        case Constants.surchargeUnit:
                            unitString = Properties.Resources.UnitsKPa;
                            break;
                        case Constants.momentUnit:
                        case Constants.momentLoadUnit:
                            unitString = Properties.Resources.UnitsKnMPerM;
                            break;
                        case Constants.efpUnit:
                            unitString = Properties.Resources.UnitsKPaPerM;
                            break;
                        case Constants.densityUnit:
                            unitString = Properties.Resources.UnitsKgPerM3;
                            break;
                        // In SI both slope types map to one radian string, while English gives
                        // each slope type its own degree string.
                        case Constants.slopeUnit:
                        case Constants.slopeSymbolUnit:
                            unitString = Properties.Resources.UnitsRad;
                            break;
                        case Constants.stressUnit:
                            unitString = Properties.Resources.UnitsMPa;
                            break;
                        case Constants.asSpacingUnit:
                            unitString = Properties.Resources.UnitsMm2PerM;
                            break;
                        case Constants.asUnit:
                            unitString = Properties.Resources.UnitsMm2;
                            break;
                    }
                    break;
            }

            if (useParentheses)
            {
                unitString = "(" + unitString + ")";
            }

            return unitString;
        }

        /// <summary>
        /// Drops the first character of a .NET numeric format string and parses the rest, so "N2"
        /// gives 2. An empty string makes Remove throw ArgumentOutOfRangeException, and a rest that
        /// is not an integer makes int.Parse throw FormatException.
        /// </summary>
        public static int GetNumberOfDigits(string digitString)
        // Function to get the number of digits from the digit string
        {
            return int.Parse(digitString.Remove(0, 1));
        }

        /// <summary>
        /// Multiplies by one factor from Constants. It returns the input unchanged for English
        /// units, for a unitType without a case and for a toFromDefault value other than the two
        /// handled. Example: SI heightUnit with fromDefaultUnit turns 10 feet into 10 × footToM
        /// metres, and toDefaultUnit reverses this with mToFoot.
        /// </summary>
        public static double ConvertUnit(double value, int unitType, int units, int toFromDefault = Constants.toDefaultUnit)
        /* Function to convert between English and SI units
           toFromDefault => 1 = from SI Unit, 2 = to SI Unit */
        {
            double answerValue = value;

            // Here any units value other than englishUnits counts as SI, whereas GetUnitString
            // only answers for the two named systems.
            if (units != Constants.englishUnits)
            {
                switch (unitType)
                {
                    case Constants.heightUnit:
                    case Constants.heightDecimalUnit:
                        switch (toFromDefault)
                        {
                            case Constants.toDefaultUnit:
                                answerValue = value * Constants.mToFoot;
                                break;
                            case Constants.fromDefaultUnit:
                                answerValue = value * Constants.footToM;
                                break;
                        }
                        break;
                    case Constants.thicknessUnit:
                    case Constants.thicknessDecimalUnit:
                        switch (toFromDefault)
                        {
                            case Constants.toDefaultUnit:
                                answerValue = value * Constants.mmToInch;
                                break;
                            case Constants.fromDefaultUnit:
                                answerValue = value * Constants.inchToMm;
                                break;
                        }
                        break;
                    case Constants.shearAxialUnit:
                    case Constants.verticalHorizontalPointUnit:
                        switch (toFromDefault)
                        {
                            case Constants.toDefaultUnit:
                                answerValue = value * Constants.kNPerMToLbPerFoot;
                                break;
                            case Constants.fromDefaultUnit:
                                answerValue = value * Constants.lbPerFootToKnPerM;
                                break;
                        }
                        break;
                    case Constants.horizontalDistributedUnit:
                    case Constants.bearingUnit:
                    case Constants.surchargeUnit:
                        switch (toFromDefault)
                        {
                            case Constants.toDefaultUnit:
                                answerValue = value * Constants.kpaToPsf;
                                break;
                            case Constants.fromDefaultUnit:
                                answerValue = value * Constants.psfToKpa;
                                break;
                        }
                        break;
                    case Constants.momentUnit:
                    case Constants.momentLoadUnit:
                        switch (toFromDefault)
                        {
                            case Constants.toDefaultUnit:
                                answerValue = value * Constants.kNmPerMToLbFootPerFoot;
                                break;
                            case Constants.fromDefaultUnit:
                                answerValue = value * Constants.lbFootPerFootToKnmPerM;
                                break;
                        }
                        break;
                    case Constants.efpUnit:
                        switch (toFromDefault)
                        {
                            case Constants.toDefaultUnit:
                                answerValue = value * Constants.kpaPerMToPsfPerFoot;
                                break;
                            case Constants.fromDefaultUnit:
                                answerValue = value * Constants.psfPerFootToKpaPerM;
                                break;
                        }
                        break;
                    case Constants.densityUnit:
                        switch (toFromDefault)
                        {
                            case Constants.toDefaultUnit:
                                answerValue = value * Constants.kgPerM3ToPcf;
                                break;
                            case Constants.fromDefaultUnit:
                                answerValue = value * Constants.pcfToKgPerM3;
                                break;
                        }
                        break;
                    // Slopes are held in degrees by default, so toDefaultUnit multiplies radians
                    // by radianToDegree and fromDefaultUnit multiplies degrees by degreeToRadian.
                    case Constants.slopeUnit:
                    case Constants.slopeSymbolUnit:
                        switch (toFromDefault)
                        {
                            case Constants.toDefaultUnit:
                                answerValue = value * Constants.radianToDegree;
                                break;
                            case Constants.fromDefaultUnit:
                                answerValue = value * Constants.degreeToRadian;
                                break;
                        }
                        break;
                    case Constants.stressUnit:
                        switch (toFromDefault)
                        {
                            case Constants.toDefaultUnit:
                                answerValue = value * Constants.mpaToPsi;
                                break;
                            case Constants.fromDefaultUnit:
                                answerValue = value * Constants.psiToMpa;
                                break;
                        }
                        break;
                    case Constants.asSpacingUnit:
                        switch (toFromDefault)
                        {
                            case Constants.toDefaultUnit:
                                answerValue = value * Constants.mm2PerMToInch2PerFoot;
                                break;
                            case Constants.fromDefaultUnit:
                                answerValue = value * Constants.inch2PerFootToMm2PerM;
                                break;
                        }
                        break;
                    case Constants.asUnit:
                        switch (toFromDefault)
                        {
                            case Constants.toDefaultUnit:
                                answerValue = value * Constants.mm2ToInch2;
                                break;
                            case Constants.fromDefaultUnit:
                                answerValue = value * Constants.inch2ToMm2;
                                break;
                        }
                        break;
                }
            }

            return answerValue;
        }

        /// <summary>
        /// English heights and inch lengths become fraction text and ignore digits,
        /// includeSiUnitsString and doConversion. Other values are formatted with digits,
        /// optionally converted first, and get a unit suffix only when includeSiUnitsString is
        /// true.
        /// </summary>
        public static string CreateValueString(double value, int unitType, int units, string digits, bool useParentheses, bool includeSiUnitsString, bool doConversion)
        // Function to create a value string by adding the abbreviated unit strings and combining ft/inch
        {
            string valueString = "";

            //merge feet/inch
            if (units == Constants.englishUnits && (unitType == Constants.heightDecimalUnit || unitType == Constants.typeInch))
            {
                if (unitType == Constants.heightDecimalUnit)
                {
                    valueString = FracFootString(value);
                }
                else
                {
                    valueString = FracInchString(value);
                }
            }
            else
            {
                // doConversion is false when the caller already holds the value in display units,
                // as CreateRebarString does for masonry spacing.
                if (doConversion)
                {
                    // ToString(digits) uses the current culture, so "N2" adds group separators and
                    // the local decimal mark.
                    valueString = ConvertUnit(value, unitType, units, Constants.fromDefaultUnit).ToString(digits);
                }
                else
                {
                    valueString = value.ToString(digits);
                }

                if (includeSiUnitsString)
                {
                    // For the English slope symbol the unit string is appended directly, with no
                    // space between number and symbol.
                    if (units == Constants.englishUnits && unitType == Constants.slopeSymbolUnit)
                    {
                        valueString = valueString + GetUnitString(unitType, units, false);
                    }
                    else
                    {
                        if (units == Constants.englishUnits)
                        {
                            // An English thickness gets an inch mark with no space, so 8 with "N1"
                            // reads 8.0" in a culture that uses a period.
                            if (unitType == Constants.heightDecimalUnit || unitType == Constants.thicknessDecimalUnit)
                            {
                                if (unitType == Constants.heightDecimalUnit)
                                {
                                    valueString = valueString + "'";
                                }
                                else
                                {
                                    valueString = valueString + "\"";
                                }
                            }
                            else
                            {
                                valueString = valueString + " " + GetUnitString(unitType, units, false);
                            }
                        }
                        else
                        {
                            // SI values always get a space before the abbreviation, so an empty
                            // abbreviation leaves a trailing space.
                            valueString = valueString + " " + GetUnitString(unitType, units, false);
                        }
                    }
                }
            }

            return valueString;
        }

        /// <summary>
        /// Splits decimal feet into whole feet and inches with a reduced sixteenth fraction, and
        /// fills the two placeholders of the UnitsFracFoot resource with them.
        /// </summary>
        private static string FracFootString(double value)
        //Create frac foot string from the decimal foot
        {
            string remainderString = "";
            // Rounding the inches to four decimals first removes binary noise, so 71.99999999
            // inches truncates to 72 and not 71.
            double roundedFeet = Math.Round(value * 12, 4) / 12;
            double denominator;
            double reducedNumerator;

            string fracString = Properties.Resources.UnitsFracFoot;

            // totalInches counts whole inches from zero and is used only when a carry is needed;
            // remainingInches below is the whole-inch part within the last foot.
            int totalInches = Convert.ToInt32(Math.Truncate(roundedFeet * 12));
            string feetString = Math.Truncate(roundedFeet).ToString("N0");

            int remainingInches = Convert.ToInt32(Math.Truncate((roundedFeet - Math.Truncate(roundedFeet)) * 12));
            remainderString = remainingInches.ToString("N0");

            // A fraction of 15.5/16 or more rounds to 16. It is reset to 0 here and the whole inch
            // is carried into the inches and feet.
            double nearestSixteenth = Math.Round((roundedFeet * 12 - totalInches) * 16, 0);
            // Example: 5.999 feet gives 71 whole inches and 0.988 inch left, which is 15.808
            // sixteenths and rounds to 16, so totalInches becomes 72 and the text becomes 6 feet 0
            // inches. Math.Round sends a half to the even neighbour, so 2.5 sixteenths becomes 2.
            if (nearestSixteenth == 16)
            {
                nearestSixteenth = 0;
                totalInches++;
                feetString = (totalInches / 12).ToString("N0");
                remainderString = (totalInches % 12).ToString("N0");
            }

            if (nearestSixteenth != 0)
            {
                // FindDenominator gives the reduced denominator, and dividing the sixteenths by 16
                // / denominator gives the matching numerator, so 12 sixteenths become 3/4 and 6
                // become 3/8.
                denominator = FindDenominator(nearestSixteenth);
                reducedNumerator = nearestSixteenth / (16 / denominator);

                if (denominator == reducedNumerator)
                {
                    nearestSixteenth = nearestSixteenth + 1;
                    remainderString = nearestSixteenth.ToString("N0");
                }
                else
                {
                    // The whole inches and the reduced fraction are joined by a space, as in "3
                    // 3/4".
                    remainderString = remainderString + " " + Math.Round(reducedNumerator, 0) + "/" + denominator.ToString("N0");
                }
            }

            fracString = String.Format(fracString, feetString, remainderString);

            return fracString;
        }

        /// <summary>
        /// Turns decimal inches into whole inches plus a reduced sixteenth fraction and fills the
        /// UnitsFracInch resource with them.
        /// </summary>
        private static string FracInchString(double value)
        //Create FracInchString from decimal inch
        {
            string remainderString = "";
            // The whole value is snapped to the nearest sixteenth first, so for non-negative
            // values the leftover sixteenths lie between 0 and 15 and no carry step is needed.
            // Example: 7.47 is 119.52 sixteenths, which rounds to 120, giving 7.5 and then "7
            // 1/2".
            double roundedInches = Math.Round(value * 16, 0) / 16;
            double denominator;
            double reducedNumerator;

            string fracString = Properties.Resources.UnitsFracInch;

            int inchesFloor = Convert.ToInt32(Math.Truncate(roundedInches));
            remainderString = inchesFloor.ToString();

            double nearestSixteenth = Math.Round((roundedInches - inchesFloor) * 16, 0);
            if (nearestSixteenth != 0)
            {
                denominator = FindDenominator(nearestSixteenth);
                reducedNumerator = nearestSixteenth / (16 / denominator);

                if (denominator == reducedNumerator)
                {
                    nearestSixteenth = nearestSixteenth + 1;
                    remainderString = nearestSixteenth.ToString("N0");
                }
                else
                {
                    remainderString = remainderString + " " + Math.Round(reducedNumerator, 0) + "/" + denominator.ToString("N0");
                }
            }

            // Only one argument is passed to UnitsFracInch, holding the whole inches and any
            // fraction.
            fracString = String.Format(fracString, remainderString);

            return fracString;
        }

        /// <summary>
        /// Builds an optional element title followed by the RebarSpacingTitle text, which holds the
        /// bar name and the spacing. rebarId must exist in the rebar list for the current units,
        /// and for masonry masonryRebarSpacingId must exist in the spacing list; otherwise Find
        /// returns null and the dereference throws NullReferenceException.
        /// </summary>
        public static string CreateRebarString(int rebarId, int element, bool isConcrete, double concreteRebarSpacing, bool useConcreteRebarSpacing, int masonryRebarSpacingId, MainWindow mainWindow, App app)
        //Create the string for displaying rebar size and spacing for inputs and design notes
        {
            int units = mainWindow.GetUnits();
            string rebarSpacingTitleString = Properties.Resources.RebarSpacingTitle;
            string reinforceSpacingString;
            string answerString = "";

            // The rebar list is chosen by the current units, so the bar name matches the display
            // system.
            Rebar rebar = app.GetRebarList(units).Find(x => x.GetRebarId() == rebarId);

            if (isConcrete)
            {
                // In English both spacing branches reach FracInchString, so doConversion only
                // changes SI output. When useConcreteRebarSpacing is false, the spacing text is
                // the calculate title instead of a number.
                if (useConcreteRebarSpacing)
                {
                    reinforceSpacingString = CreateValueString(concreteRebarSpacing, Constants.typeInch, units, "N2", false, true, true);
                }
                else
                {
                    reinforceSpacingString = Properties.Resources.CalculateTitle;
                }
            }
            else
            {
                // GetSpacing receives the units, and its result is formatted without further
                // conversion.
                reinforceSpacingString = CreateValueString(app.GetMasonryRebarSpacingList().Find(x => x.GetId() == masonryRebarSpacingId).GetSpacing(units), Constants.typeInch, units, "N2", false, true, false);
            }

            // An element code other than toe, heel or key adds no title prefix, so the text starts
            // with the rebar part.
            switch (element)
            {
                case Constants.footingToeElement:
                    answerString = Properties.Resources.ToeTitle;
                    break;
                case Constants.footingHeelElement:
                    answerString = Properties.Resources.HeelTitle;
                    break;
                case Constants.footingKeyElement:
                    answerString = Properties.Resources.KeyTitle;
                    break;
            }

            return answerString + String.Format(rebarSpacingTitleString, rebar.GetRebarName(), reinforceSpacingString);
        }

        /// <summary>
        /// Tests for an exact match with the full-view name first, then for any name containing the
        /// diagrams name. Every other name, including an unknown one, falls back to the geometry
        /// view id.
        /// </summary>
        public static int GetCanvasId(string canvasName)
        {
            int canvasId = Constants.geometryViewCanvasId;

            if (canvasName == Properties.Resources.TabResultsFullGeometryCanvasName)
            {
                canvasId = Constants.resultsFullViewCanvasId;
            }
            else if (canvasName.Contains(Properties.Resources.TabResultsDiagramsGeometryName))
            {
                canvasId = Constants.resultsDiagramsViewCanvasId;
            }

            return canvasId;
        }

        /// <summary>
        /// Unlike GetCanvasId, an unknown name gives false here, so the two methods disagree for
        /// names that match neither resource.
        /// </summary>
        public static bool IsGeometryViewCanvas(string canvasName)
        {
            bool isGeometryViewCanvas = true;

            if (canvasName != Properties.Resources.TabGeometryCanvasName)
            {
                isGeometryViewCanvas = false;
            }

            return isGeometryViewCanvas;
        }

        /// <summary>
        /// Text is set before the alignment step because the offsets come from the measured size of
        /// that text. Example: centred text 40 wide at left 100 starts at 80, and right-aligned
        /// text starts at 60. Alignment codes without a case behave like left and top.
        /// </summary>
        public static CanvasTextBlock DrawCanvasTextBlock(double value, int units, int unitsType, string digits, string title, double left, double top, int horizontalAlignment, int verticalAlignment, bool reverseTitle, Canvas view)
        //Format the string for displaying value in Canvas using the given input parameters and draw it
        {
            double adjustedLeft = left;
            double adjustedTop = top;

            int canvasId = GetCanvasId(view.Name);

            var textBlock = new CanvasTextBlock(false, canvasId);

            // reverseTitle places the title after the formatted value instead of before it.
            if (!reverseTitle)
            {
                textBlock.Text = title + CreateValueString(value, unitsType, units, digits, false, true, true);
            }
            else
            {
                textBlock.Text = CreateValueString(value, unitsType, units, digits, false, true, true) + title;
            }

            switch (horizontalAlignment)
            {
                case Constants.alignmentCenter:
                    adjustedLeft = left - textBlock.MeasureText().Width / 2;
                    break;
                case Constants.alignmentRight:
                    adjustedLeft = left - textBlock.MeasureText().Width;
                    break;
                case Constants.alignmentLeft:
                    //default
                    break;
            }

            switch (verticalAlignment)
            {
                case Constants.alignmentMiddle:
                    // Vertical alignment uses the measured height the same way, so a block 12 high
                    // set to middle at top 50 starts at 44.
                    adjustedTop = top - textBlock.MeasureText().Height / 2;
                    break;
                case Constants.alignmentBottom:
                    adjustedTop = top - textBlock.MeasureText().Height;
                    break;
                case Constants.alignmentTop:
                    //default
                    break;
            }

            Canvas.SetLeft(textBlock, adjustedLeft);
            Canvas.SetTop(textBlock, adjustedTop);

            view.Children.Add(textBlock);

            return textBlock;
        }

        /// <summary>
        /// Places text exactly like the value overload, but draws the given string without unit
        /// formatting.
        /// </summary>
        public static CanvasTextBlock DrawCanvasTextBlock(string text, double left, double top, int horizontalAlignment, int verticalAlignment, Canvas view)
        //Format the string for displaying given text in Canvas using the given input parameters and draw it
        {
            double adjustedLeft = left;
            double adjustedTop = top;
            int canvasId = GetCanvasId(view.Name);

            var textBlock = new CanvasTextBlock(false, canvasId);
            textBlock.Text = text;

            switch (horizontalAlignment)
            {
                case Constants.alignmentCenter:
                    adjustedLeft = left - textBlock.MeasureText().Width / 2;
                    break;
                case Constants.alignmentRight:
                    adjustedLeft = left - textBlock.MeasureText().Width;
                    break;
                case Constants.alignmentLeft:
                    //default
                    break;
            }

            switch (verticalAlignment)
            {
                case Constants.alignmentMiddle:
                    adjustedTop = top - textBlock.MeasureText().Height / 2;
                    break;
                case Constants.alignmentBottom:
                    adjustedTop = top - textBlock.MeasureText().Height;
                    break;
                case Constants.alignmentTop:
                    //default
                    break;
            }

            Canvas.SetLeft(textBlock, adjustedLeft);
            Canvas.SetTop(textBlock, adjustedTop);
            view.Children.Add(textBlock);

            return textBlock;
        }

        /// <summary>
        /// Draws a 4 by 4 dot, and the offset of 2, half its size, centres it on (x, y). Stroke and
        /// fill share the dimension colour and StrokeThickness is 0, so the fill alone forms the
        /// dot.
        /// </summary>
        public static void DrawCanvasDimensionEllipse(double x, double y, Canvas view)
        //Draw the dimenstion ellipse
        {
            var ellipse = new Ellipse();

            // The four colour bytes are passed in the alpha, red, green, blue order that
            // Color.FromArgb expects.
            ellipse.Stroke = new SolidColorBrush(Color.FromArgb(Constants.dimLineColor[0], Constants.dimLineColor[1], Constants.dimLineColor[2], Constants.dimLineColor[3]));
            ellipse.Fill = new SolidColorBrush(Color.FromArgb(Constants.dimLineColor[0], Constants.dimLineColor[1], Constants.dimLineColor[2], Constants.dimLineColor[3]));
            ellipse.StrokeThickness = 0.0;
            ellipse.Width = 4;
            ellipse.Height = 4;
            Canvas.SetLeft(ellipse, x - 2);
            Canvas.SetTop(ellipse, y - 2);

            view.Children.Add(ellipse);
        }

        /// <summary>
        /// Styles a new Line by lineType, sets its end points in canvas coordinates, adds it to the
        /// canvas and returns it. Every call creates fresh brushes from the Constants colour
        /// arrays.
        /// </summary>
        public static Line DrawCanvasLine(double x1, double y1, double x2, double y2, int lineType, Canvas view, MainWindow mainWindow)
        //Draw a line connecting two points in the Canvas using the given input parameters
        {
            var line = new Line();

            // A lineType without a case leaves Stroke null, and WPF then draws nothing for the
            // line, although it is still added to the canvas.
            switch (lineType)
            {
                case Constants.typeDimensionLine:
                    line.Stroke = new SolidColorBrush(Color.FromArgb(Constants.dimLineColor[0], Constants.dimLineColor[1], Constants.dimLineColor[2], Constants.dimLineColor[3]));
                    line.StrokeThickness = Constants.dimLineThickness;
                    break;
                case Constants.typeWaterLine:
                    line.Stroke = new SolidColorBrush(Color.FromArgb(Constants.waterLineColor[0], Constants.waterLineColor[1], Constants.waterLineColor[2], Constants.waterLineColor[3]));
                    line.StrokeThickness = Constants.waterLineThickness;
                    break;
                case Constants.typeRebarLine:
                    line.Stroke = new SolidColorBrush(Color.FromArgb(Constants.rebarColor[0], Constants.rebarColor[1], Constants.rebarColor[2], Constants.rebarColor[3]));
                    line.StrokeThickness = Constants.rebarThickness;
                    // Only rebar lines get MouseEnter and MouseLeave handlers, which call the
                    // cursor methods of mainWindow; lines of every other type leave mainWindow
                    // unused.
                    line.MouseEnter += new System.Windows.Input.MouseEventHandler(mainWindow.SetCursorToHand);
                    line.MouseLeave += new System.Windows.Input.MouseEventHandler(mainWindow.SetCursorToArrow);
                    break;
                case Constants.typeLoadArrowLine:
                    line.Stroke = new SolidColorBrush(Color.FromArgb(Constants.loadArrowColor[0], Constants.loadArrowColor[1], Constants.loadArrowColor[2], Constants.loadArrowColor[3]));
                    line.StrokeThickness = Constants.loadArrowThickness;
                    break;
                case Constants.typeDiagramLoadArrowLine:
                    line.Stroke = new SolidColorBrush(Color.FromArgb(Constants.loadArrowColor[0], Constants.loadArrowColor[1], Constants.loadArrowColor[2], Constants.loadArrowColor[3]));
                    line.StrokeThickness = Constants.loadArrowDiagramsThickness;
                    break;
                case Constants.typeVMDiagramAxisLine:
                    line.Stroke = new SolidColorBrush(Color.FromArgb(Constants.vMDiagramAxisColor[0], Constants.vMDiagramAxisColor[1], Constants.vMDiagramAxisColor[2], Constants.vMDiagramAxisColor[3]));
                    line.StrokeThickness = Constants.vMDiagramLineThickness;
                    break;
                case Constants.typeVMDiagramShearLine:
                    line.Stroke = new SolidColorBrush(Color.FromArgb(Constants.vMDiagramShearColor[0], Constants.vMDiagramShearColor[1], Constants.vMDiagramShearColor[2], Constants.vMDiagramShearColor[3]));
                    line.StrokeThickness = Constants.vMDiagramVMLineThickness;
                    break;
                case Constants.typeVMDiagramMomentLine:
                    line.Stroke = new SolidColorBrush(Color.FromArgb(Constants.vMDiagramMomentColor[0], Constants.vMDiagramMomentColor[1], Constants.vMDiagramMomentColor[2], Constants.vMDiagramMomentColor[3]));
                    line.StrokeThickness = Constants.vMDiagramVMLineThickness;
                    break;
            }

            line.X1 = x1;
            line.Y1 = y1;
            line.X2 = x2;
            line.Y2 = y2;

            view.Children.Add(line);

            return line;
        }

        /// <summary>
        /// For a whole count of sixteenths from 1 to 15, returns the reduced denominator. The loop
        /// stops at the first power of two that does not divide value, and 16 / (d / 2) removes the
        /// factors that did. Traces: 3 stops at d = 2 and gives 16; 6 stops at d = 4 and gives 8;
        /// 12 stops at d = 8 and gives 4; 8 never stops, ends with d = 16 and gives 2. Zero also
        /// ends at 16 and gives 2, so callers skip it.
        /// </summary>
        private static double FindDenominator(double value)
        //convert into fraction by finding the denominator
        {
            int d;

            for (d = 2; d < 16; d *= 2)
            {
                if (value % d != 0)
                {
                    break;
                }
            }

            return 16 / (d / 2);
        }

        /// <summary>
        /// Checks characters only, not their count or order: digits and periods pass, so "1.2.3"
        /// returns true, a minus sign or comma returns false, and an empty string returns true.
        /// Char.IsNumber also accepts Unicode numerals beyond 0 to 9, such as superscript digits.
        /// </summary>
        public static bool ValidateInputNumeric(string input)
        {
            int i;

            for (i = 0; i < input.Length; i++)
            {
                Char c = input[i];
                if (!Char.IsNumber(c) && c != '.')
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Area from parallel sides a and b and height h; for example a = 2, b = 4 and h = 3 give
        /// 9.
        /// </summary>
        public static double TrapezoidArea(double a, double b, double h)
        {
            return h * (b + a) / 2;
        }

        /// <summary>
        /// Centroid x from parallel sides a and b and offset c. With a = b = 2 and c = 0 it gives
        /// 1, half the width; with a = 0 and b = 3 it gives 1 + c/3, the mean x of the corners
        /// (0,0), (3,0) and (c, height). A zero a + b returns 0 rather than dividing by zero.
        /// </summary>
        public static double TrapezoidCx(double a, double b, double c)
        {
            if ((a + b) != 0)
            {
                return (2 * a * c + a * a + c * b + a * b + b * b) / (3 * (a + b));
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Centroid distance from side b over height c. a = b gives c/2, and a = 0 gives c/3, so a
        /// = 0, b = 6 and c = 9 give 3. A zero a + b returns 0.
        /// </summary>
        public static double TrapezoidCy(double a, double b, double c)
        {
            if ((a + b) != 0)
            {
                return c * (2 * a + b) / (3 * (a + b));
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// In English the result is whole inches plus a half only when the fraction exceeds 0.5, so
        /// 7.8 gives 7.5 while 7.5 and 7.3 give 7. In SI the converted value is truncated down to a
        /// multiple of 10 and converted back to default units, so 187.3 becomes 180 before
        /// conversion.
        /// </summary>
        public static double RoundAsSpacing(double spacing, int units)
        {
            // In English ConvertUnit returns spacing unchanged, so spacingInch holds the whole
            // inches. In SI it holds the truncated converted value, and inchFraction is used only
            // by the English branch.
            int spacingInch = Convert.ToInt32(Math.Truncate(Utilities.ConvertUnit(spacing, Constants.typeInch, units, Constants.fromDefaultUnit)));
            double inchFraction = spacing - spacingInch;

            if (units == Constants.englishUnits)
            {
                if (inchFraction > 0.5)
                {
                    return spacingInch + 0.500;
                }
                else
                {
                    return spacingInch;
                }
            }
            else
            {
                //SI
                return Utilities.ConvertUnit(Convert.ToInt32(Math.Truncate(spacingInch / 10.0)) * 10, Constants.typeInch, units, Constants.toDefaultUnit);
            }
        }
    }
}
