/*
 * Defines two item types for Windows Forms list controls, each holding a display name and an
 * identifier. Each type exposes static ValueMember and DisplayMember strings that a caller can
 * assign to a control's binding properties. ComboBoxObject3 keeps an integer id plus an extra
 * integer Data value, while ComboBoxObject keeps its id as a string.
 */
using Jallavex;

using System.Windows.Forms;

using Newtonsoft.Json;
using Jallavex.Web.API.BE;
using System.Runtime.Serialization.Json;
using System.Net.Http;
namespace QualaRen
{
    public class ComboBoxObject3
    {
        private ComboBoxObject3 m_ComboBoxObject3;

        /// <summary>
        /// This is static, so it can be read before any item exists, for example while a control is
        /// set up before its list is filled.
        /// </summary>
        public static string ValueMember
        {
            get{
                return "ID";
            }
        }
        public static string DisplayMember
        {
            get
            {
                return "Name";
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _id;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Neither binding string names Data, so a control bound through these members neither
        /// displays it nor returns it as the selected value.
        /// </summary>
        private int _Data;
        public int Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public ComboBoxObject3()
        {
            this.m_ComboBoxObject3 = this;
        }

        public ComboBoxObject3(string name, int id, int data)
        {
            this.Id = id;
            this.Name = name;
            this.Data = data;
            this.m_ComboBoxObject3 = this;
        }
    }

    public class ComboBoxObject
    {
        private ComboBoxObject m_ComboBoxObject;

        public static string ValueMember
        {
            get
            {
                // This names the Id property, so a bound control's selected value is the string
                // id.
                return "Id";
            }
        }
        public static string DisplayMember
        {
            get
            {
                return "Name";
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public ComboBoxObject()
        {
            this.m_ComboBoxObject = this;
        }

        /// <summary>
        /// The name comes first in the argument list, then the id.
        /// </summary>
        public ComboBoxObject(string name, string id)
        {
            this.Id = id;
            this.Name = name;
            this.m_ComboBoxObject = this;
        }
    }
}
