/*
 * Declares the main menu's routed commands as static readonly fields, which the type initializer
 * creates together, in the order written, the first time any member of MenuCommands is used. Each
 * command's display text is read from Properties.Resources at that moment, so it follows the UI
 * culture current then and is never refreshed. Because the fields are shared statics, every window
 * that binds them gets the same instances. If any initializer throws, the whole type fails, and
 * every later access to any command raises a TypeInitializationException.
 */
using System.Windows;
using System.Windows.Input;

namespace RetainMaster
{
    /// <summary>
    /// Routed commands for the main menu. Each takes its text from resources and a name, and a few
    /// also carry keyboard shortcuts. Handlers attach to these instances through command bindings,
    /// not through the name strings.
    /// </summary>
    public static class MenuCommands
    {
        /// <summary>
        /// All eight MRU commands share one resource text, so only the instance and its name tell
        /// them apart.
        /// </summary>
        public static readonly RoutedUICommand Mru1 = new RoutedUICommand(Properties.Resources.MenuMruTitle, "OnMru1", typeof(MenuCommands));
        /// <summary>
        /// These differ from Mru1 only in the digit of the name. A handler that serves several of
        /// them tells the slot by comparing the executed command against each field.
        /// </summary>
        public static readonly RoutedUICommand Mru2 = new RoutedUICommand(Properties.Resources.MenuMruTitle, "OnMru2", typeof(MenuCommands));
        public static readonly RoutedUICommand Mru3 = new RoutedUICommand(Properties.Resources.MenuMruTitle, "OnMru3", typeof(MenuCommands));
        public static readonly RoutedUICommand Mru4 = new RoutedUICommand(Properties.Resources.MenuMruTitle, "OnMru4", typeof(MenuCommands));
        public static readonly RoutedUICommand Mru5 = new RoutedUICommand(Properties.Resources.MenuMruTitle, "OnMru5", typeof(MenuCommands));
        public static readonly RoutedUICommand Mru6 = new RoutedUICommand(Properties.Resources.MenuMruTitle, "OnMru6", typeof(MenuCommands));
        public static readonly RoutedUICommand Mru7 = new RoutedUICommand(Properties.Resources.MenuMruTitle, "OnMru7", typeof(MenuCommands));
        public static readonly RoutedUICommand Mru8 = new RoutedUICommand(Properties.Resources.MenuMruTitle, "OnMru8", typeof(MenuCommands));
        /// <summary>
        /// Exit has no input gesture, so it runs only from an element bound to it or from code that
        /// calls Execute.
        /// </summary>
        public static readonly RoutedUICommand Exit = new RoutedUICommand(Properties.Resources.MenuExitTitle, "OnExit", typeof(MenuCommands));

        /// <summary>
        /// Names do not always match the field: this one is OnEditPreferences, and PurchaseActivate
        /// below is OnActivate. Trace a command to its binding by the field, not the name string.
        /// </summary>
        public static readonly RoutedUICommand Preferences = new RoutedUICommand(Properties.Resources.MenuPreferencesTitle, "OnEditPreferences", typeof(MenuCommands));

        /// <summary>
        /// Insert here and F1 for Help have no modifier; the other shortcuts use Ctrl.
        /// </summary>
        public static readonly RoutedUICommand AddStem = new RoutedUICommand(Properties.Resources.MenuAddStemTitle, "OnAddStem", typeof(MenuCommands),
            new InputGestureCollection()
            {
                new KeyGesture(Key.Insert)
            }
        );
        /// <summary>
        /// EditStem reuses the general MenuEditTitle text, so editing that resource also changes
        /// any other place that reads it.
        /// </summary>
        public static readonly RoutedUICommand EditStem = new RoutedUICommand(Properties.Resources.MenuEditTitle, "OnEditStem", typeof(MenuCommands));
        public static readonly RoutedUICommand DeleteStem = new RoutedUICommand(Properties.Resources.MenuDeleteStemTitle, "OnDeleteStem", typeof(MenuCommands));

        /// <summary>
        /// A menu item bound to this command shows the gesture's display text, here Ctrl+R, as its
        /// shortcut label unless the item sets its own.
        /// </summary>
        public static readonly RoutedUICommand WallRestraint = new RoutedUICommand(Properties.Resources.MenuWallRestraintTitle, "OnEditWallRestraint", typeof(MenuCommands),
            new InputGestureCollection()
            {
                new KeyGesture(Key.R, ModifierKeys.Control)
            });
        /// <summary>
        /// With R above, the Ctrl shortcuts in this class use the letters R, F, H and T. A new Ctrl
        /// shortcut here should avoid those four.
        /// </summary>
        public static readonly RoutedUICommand Footing = new RoutedUICommand(Properties.Resources.MenuFootingTitle, "OnEditFooting", typeof(MenuCommands),
            new InputGestureCollection()
            {
                new KeyGesture(Key.F, ModifierKeys.Control)
            }
        );
        public static readonly RoutedUICommand HeelSoil = new RoutedUICommand(Properties.Resources.MenuHeelSoilTitle, "OnEditHeelSoil", typeof(MenuCommands),
            new InputGestureCollection()
            {
                new KeyGesture(Key.H, ModifierKeys.Control)
            }
        );
        public static readonly RoutedUICommand ToeSoil = new RoutedUICommand(Properties.Resources.MenuToeSoilTitle, "OnEditToeSoil", typeof(MenuCommands),
            new InputGestureCollection()
            {
                new KeyGesture(Key.T, ModifierKeys.Control)
            }
        );
        /// <summary>
        /// The six load commands from here to HeelSurcharge have no shortcut and are reached only
        /// through bindings.
        /// </summary>
        public static readonly RoutedUICommand VerticalPoint = new RoutedUICommand(Properties.Resources.MenuVerticalPointTitle, "OnEditVerticalPointLoads", typeof(MenuCommands));
        public static readonly RoutedUICommand Moment = new RoutedUICommand(Properties.Resources.MenuMomentTitle, "OnEditMomentLoads", typeof(MenuCommands));
        public static readonly RoutedUICommand HorizontalPoint = new RoutedUICommand(Properties.Resources.MenuHorizontalPointTitle, "OnEditHorizontalPointLoads", typeof(MenuCommands));
        public static readonly RoutedUICommand HorizontalDistributed = new RoutedUICommand(Properties.Resources.MenuHorizontalDistributedTitle, "OnEditHorizontalDistributedLoads", typeof(MenuCommands));
        public static readonly RoutedUICommand ToeSurcharge = new RoutedUICommand(Properties.Resources.MenuToeSurchargeTitle, "OnEditToeSurchargeLoads", typeof(MenuCommands));
        public static readonly RoutedUICommand HeelSurcharge = new RoutedUICommand(Properties.Resources.MenuHeelSurchargeTitle, "OnEditHeelSurchargeLoads", typeof(MenuCommands));
        public static readonly RoutedUICommand Heading = new RoutedUICommand(Properties.Resources.MenuHeadingTitle, "OnEditHeading", typeof(MenuCommands));
        /// <summary>
        /// The material and moment dialogs call owner.GetUnits() once in their constructor, so a
        /// unit change does not reach a dialog that is already open.
        /// </summary>
        public static readonly RoutedUICommand Units = new RoutedUICommand(Properties.Resources.MenuUnitsTitle, "OnEditUnits", typeof(MenuCommands));
        /// <summary>
        /// Inside MenuCommands the simple name MaterialProperties means this field, not the
        /// MaterialProperties class, so code added here must qualify the type to use it.
        /// </summary>
        public static readonly RoutedUICommand MaterialProperties = new RoutedUICommand(Properties.Resources.MenuMaterialPropertiesTitle, "OnEditMaterialProperties", typeof(MenuCommands));
        public static readonly RoutedUICommand DesignCriteria = new RoutedUICommand(Properties.Resources.MenuDesignCriteriaTitle, "OnEditDesignCriteria", typeof(MenuCommands));

        /// <summary>
        /// These three commands share the name "OnSelectLoadCombinations" but are separate
        /// instances. A binding to one does not handle the others, so each needs its own binding.
        /// </summary>
        public static readonly RoutedUICommand SelectStabilityLoadCombinations = new RoutedUICommand(Properties.Resources.MenuSelectStabilityLoadCombinationsTitle, "OnSelectLoadCombinations", typeof(MenuCommands));
        public static readonly RoutedUICommand SelectMasonryLoadCombinations = new RoutedUICommand(Properties.Resources.MenuSelectMasonryLoadCombinationsTitle, "OnSelectLoadCombinations", typeof(MenuCommands));
        public static readonly RoutedUICommand SelectConcreteLoadCombinations = new RoutedUICommand(Properties.Resources.MenuSelectConcreteLoadCombinationsTitle, "OnSelectLoadCombinations", typeof(MenuCommands));

        public static readonly RoutedUICommand Help = new RoutedUICommand(Properties.Resources.MenuHelpTitle, "OnHelp", typeof(MenuCommands),
            new InputGestureCollection()
            {
                new KeyGesture(Key.F1)
            }
        );

        /// <summary>
        /// This text is built once, when MenuCommands is first accessed. Application.Current must
        /// already be an App by then, and later changes to applicationName do not show.
        /// </summary>
        public static readonly RoutedUICommand About = new RoutedUICommand(Properties.Resources.MenuAboutTitle + " " + ((App)Application.Current).applicationName + "...",
            "OnAbout", typeof(MenuCommands));
        /// <summary>
        /// The ellipsis is added in code, not stored in the resource. Unlike About, no application
        /// name is inserted.
        /// </summary>
        public static readonly RoutedUICommand CheckForUpdates = new RoutedUICommand(Properties.Resources.MenuCheckForUpdatesTitle + "...",
            "OnCheckForUpdates", typeof(MenuCommands));
        /// <summary>
        /// Its text comes from the resource named MenuPurchaseActivateHeaderTitle rather than one
        /// ending in Title, and no ellipsis is added.
        /// </summary>
        public static readonly RoutedUICommand PurchaseActivate = new RoutedUICommand(Properties.Resources.MenuPurchaseActivateHeaderTitle,
            "OnActivate", typeof(MenuCommands));

    }
}
