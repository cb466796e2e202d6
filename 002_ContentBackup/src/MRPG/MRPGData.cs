/*
 * Serves as the base for named game data. Subclasses set name and dataType, then call Initialize,
 * which takes a new ID from GameManager and adds the record to its data list; every call repeats
 * both steps.
 */
namespace MRPG
{
    public abstract class MRPGData
    {
        protected int id;
        protected string name;
        protected MRPGDataType dataType;

        #region Data Accessors/Mutators
        public int ID
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public MRPGDataType DataType
        {
            get { return dataType; }
        }
        #endregion

        public void Initialize()
        {
            id = GameManager.AssignID();
            GameManager.AppendDataList(this);
        }
    } //End Class
} //End Namespace
