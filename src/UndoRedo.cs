/*
 * Captures one undo or redo step. It holds a copy of the state needed to restore an edit, plus the
 * object type, list index, add/edit/delete code and update flag that tell the caller how to apply
 * it. SetUndoRedo decides by objectType what to copy: most types take only the passed object,
 * while some pull extra state from the main window. The getters return what was captured, and any
 * part a given type does not capture stays null or 0.
 */
namespace RetainMaster
{
    using System.Collections.Generic;

    public class UndoRedo
    {
        /// <summary>
        /// The fields up to isUpdateDoc describe the step; the ones below are extra snapshots
        /// filled only for some object types.
        /// </summary>
        private int addEditDelete;
        private int objectType;
        private int listIndex;
        private object undoRedoObject;
        private bool isUpdateDoc;

        private int units;
        private Footing footing;
        private List<Stem> stemList;
        private MaterialProperties materialProperties;
        private DesignCriteria designCriteria;
        private List<LoadCombination> stabilityLoadCombinationsList;
        private List<LoadCombination> masonryLoadCombinationsList;
        private List<LoadCombination> concreteLoadCombinationsList;
        private Loads loads;

        public UndoRedo()
        {
        }

        /// <summary>
        /// Each captured object is taken through Copy, or into a new list through LoadUndoRedoList,
        /// rather than stored as passed. An objectType that matches no case stores no object but
        /// still records the four descriptive values.
        /// </summary>
        public void SetUndoRedo(object undoRedoObject, int objectType, int listIndex, int addEditDelete,
                bool isUpdateDoc, MainWindow mainWindow)
        {
            switch (objectType)
            {
                case (int)ObjectType.Preferences:
                    this.undoRedoObject = ((Preferences)undoRedoObject).Copy();

                    // Only when isUpdateDoc is set does a preferences step also hold the units,
                    // material properties, design criteria and the three load combination lists,
                    // all taken from the main window.
                    if (isUpdateDoc)
                    {
                        this.units = mainWindow.GetUnits();
                        this.materialProperties = mainWindow.GetMaterialProperties().Copy();
                        this.designCriteria = mainWindow.GetDesignCriteria().Copy();

                        this.stabilityLoadCombinationsList = new List<LoadCombination>();
                        this.masonryLoadCombinationsList = new List<LoadCombination>();
                        this.concreteLoadCombinationsList = new List<LoadCombination>();
                        mainWindow.LoadUndoRedoList(this.stabilityLoadCombinationsList,
                                mainWindow.GetLoadCombinationsList((int)LoadCombinationsList.Stability));
                        mainWindow.LoadUndoRedoList(this.masonryLoadCombinationsList,
                                mainWindow.GetLoadCombinationsList((int)LoadCombinationsList.Masonry));
                        mainWindow.LoadUndoRedoList(this.concreteLoadCombinationsList,
                                mainWindow.GetLoadCombinationsList((int)LoadCombinationsList.Concrete));
                    }

                    break;
                case (int)ObjectType.Heading:
                    this.undoRedoObject = ((Heading)undoRedoObject).Copy();
                    break;
                // The passed object is not used here and undoRedoObject is not assigned; the step
                // snapshots the units, the footing and the whole stem list from the main window.
                case (int)ObjectType.AllStem:
                    this.units = mainWindow.GetUnits();
                    this.footing = mainWindow.GetFooting().Copy();
                    this.stemList = new List<Stem>();
                    mainWindow.LoadUndoRedoList(this.stemList, mainWindow.GetStemList());

                    break;
                case (int)ObjectType.MaterialProperties:
                    this.undoRedoObject = ((MaterialProperties)undoRedoObject).Copy();
                    break;
                // A design criteria step also keeps all three load combination lists, each copied
                // into a new list by LoadUndoRedoList.
                case (int)ObjectType.DesignCriteria:
                    this.undoRedoObject = ((DesignCriteria)undoRedoObject).Copy();

                    this.stabilityLoadCombinationsList = new List<LoadCombination>();
                    this.masonryLoadCombinationsList = new List<LoadCombination>();
                    this.concreteLoadCombinationsList = new List<LoadCombination>();
                    mainWindow.LoadUndoRedoList(this.stabilityLoadCombinationsList,
                            mainWindow.GetLoadCombinationsList((int)LoadCombinationsList.Stability));
                    mainWindow.LoadUndoRedoList(this.masonryLoadCombinationsList,
                            mainWindow.GetLoadCombinationsList((int)LoadCombinationsList.Masonry));
                    mainWindow.LoadUndoRedoList(this.concreteLoadCombinationsList,
                            mainWindow.GetLoadCombinationsList((int)LoadCombinationsList.Concrete));

                    break;
                case (int)ObjectType.Loads:
                    this.undoRedoObject = ((Loads)undoRedoObject).Copy();
                    break;
                case (int)ObjectType.Stem:
                    // A null stem is accepted and stored as null, and the current loads are copied
                    // in either case.
                    if (undoRedoObject != null)
                        this.undoRedoObject = ((Stem)undoRedoObject).Copy();
                    else
                        this.undoRedoObject = null;

                    this.loads = mainWindow.GetLoads().Copy();

                    break;
                case (int)ObjectType.Footing:
                    this.undoRedoObject = ((Footing)undoRedoObject).Copy();
                    break;
                case (int)ObjectType.WallRestraint:
                    this.undoRedoObject = ((WallRestraint)undoRedoObject).Copy();
                    break;
                case (int)ObjectType.LoadCombinationStability:
                case (int)ObjectType.LoadCombinationMasonry:
                // The three load combination types share one path: the passed object must be a
                // List<LoadCombination>, which is copied into a new list.
                case (int)ObjectType.LoadCombinationConcrete:
                    this.undoRedoObject = new List<LoadCombination>();
                    mainWindow.LoadUndoRedoList((List<LoadCombination>)this.undoRedoObject, (List<LoadCombination>)undoRedoObject);
                    break;
            }

            this.objectType = objectType;
            this.listIndex = listIndex;
            this.addEditDelete = addEditDelete;
            this.isUpdateDoc = isUpdateDoc;
        }

        public int GetObjectType()
        {
            return this.objectType;
        }

        public int GetListIndex()
        {
            return this.listIndex;
        }

        public object GetUndoRedoObject()
        {
            return this.undoRedoObject;
        }

        public int GetAddEditDelete()
        {
            return this.addEditDelete;
        }

        public bool GetIsUpdateDoc()
        {
            return this.isUpdateDoc;
        }

        public int GetUnits()
        {
            return this.units;
        }

        /// <summary>
        /// This is filled only by an AllStem step, as are the stem list and units.
        /// </summary>
        public Footing GetFooting()
        {
            return this.footing;
        }

        /// <summary>
        /// This is filled only by a preferences step with isUpdateDoc set.
        /// </summary>
        public MaterialProperties GetMaterialProperties()
        {
            return this.materialProperties;
        }

        public DesignCriteria GetDesignCriteria()
        {
            return this.designCriteria;
        }

        /// <summary>
        /// Only a Stem step fills this.
        /// </summary>
        public Loads GetLoads()
        {
            return this.loads;
        }

        /// <summary>
        /// Returns null for an unknown id, and also when this step did not capture the lists, as
        /// with a stem or loads step.
        /// </summary>
        public List<LoadCombination> GetLoadCombinationsList(int loadCombinationsListId)
        {
            switch (loadCombinationsListId)
            {
                case (int)LoadCombinationsList.Stability:
                    return this.stabilityLoadCombinationsList;
                case (int)LoadCombinationsList.Masonry:
                    return this.masonryLoadCombinationsList;
                case (int)LoadCombinationsList.Concrete:
                    return this.concreteLoadCombinationsList;
                default:
                    return null;
            }
        }
 
        /// <summary>
        /// This is null unless the step was an AllStem step.
        /// </summary>
        public List<Stem> GetStemList()
        {
            return this.stemList;
        }
    }
}
