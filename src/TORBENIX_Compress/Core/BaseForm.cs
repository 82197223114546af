/*
 * Form subclass declaring a components container and a static Instance field.
 */
using System.Windows.Forms;

namespace Core
{
    public class BaseForm : Form
    {
        private System.ComponentModel.IContainer components;
        protected static BaseForm Instance;
    }
}
