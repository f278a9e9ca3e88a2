/*
 * Code-behind of a XAML resource dictionary, whose constructor loads its markup through
 * InitializeComponent.
 */
using System.Windows;
using BaseTypesLib.Model;
using System.Windows.Controls;
using BaseTypesLib.Interfaces;
using BaseTypesControlLib.Controls;

namespace BaseTypesLib.Resources
{
    public partial class BaseFieldsRS : ResourceDictionary
    {
        public BaseFieldsRS()
        {
            InitializeComponent();
        }
    }
}
