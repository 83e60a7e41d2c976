/*
 * Holds a name and two integers, length and base, set by the constructor and replaceable later
 * through matching properties, with no checks on any value.
 */
namespace beta_1 {
    using System;
    using System.Windows.Forms;

    class WorkItem {
        private String name;
        private int length;
        /// <summary>
        /// The @ prefix lets the C# keyword base serve as a field name.
        /// </summary>
        private int @base;

        public WorkItem(String name, int length, int @base) {
            this.name = name;
            this.length = length;
            this.@base = @base;
        }

        public String Name {
            get {return this.name;}
            set {this.name = value;}
        }

        public int Length {
            get {return this.length;}
            set {this.length = value;}
        }

        public int Base {
            get {return this.@base;}
            set {this.@base = value;}
        }
    }
}
