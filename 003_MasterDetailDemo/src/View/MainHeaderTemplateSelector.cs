/*
 * Chooses a data template without looking at the item or its container: every call returns the
 * template stored in UpArrowTemplate, or null if it was never set.
 */
using System.Windows;
using System.Windows.Controls;

namespace MasterDetailDemo.View
{
    public class MainHeaderTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _upArrowTemplate;

        public DataTemplate UpArrowTemplate
        {
            get { return this._upArrowTemplate; }
            set
            {
                this._upArrowTemplate = value;
            }
        }

        public override DataTemplate SelectTemplate(
            object item,
            DependencyObject container)
        {
            return this._upArrowTemplate;
        }
    }
}
