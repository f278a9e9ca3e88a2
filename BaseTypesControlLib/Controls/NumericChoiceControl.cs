/*
 * Offers the integers from Start to End in steps of Increment and shows the one at SelectedIndex.
 * A change to any of the three range properties, like a change to SelectedIndex in the base,
 * rebuilds the whole list in UpdateText. The chosen number, or an empty string, is then written
 * into txtText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BaseTypesControlLib.Controls
{
    public class NumericChoiceControl: ChoiceFieldControl
    {
        #region Dependency properties

        /// <summary>
        /// Start and End both default to 0, so nothing is shown until a range with Start below End
        /// is set.
        /// </summary>
        public static readonly DependencyProperty StartProperty = DependencyProperty.Register(
            "Start",
            typeof(int),
            typeof(NumericChoiceControl),
            new FrameworkPropertyMetadata(
                0,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnPropertyChanged)));

        public static readonly DependencyProperty EndProperty = DependencyProperty.Register(
            "End",
            typeof(int),
            typeof(NumericChoiceControl),
            new FrameworkPropertyMetadata(
                0,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnPropertyChanged)));

        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            "Increment",
            typeof(int),
            typeof(NumericChoiceControl),
            new FrameworkPropertyMetadata(
                1,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnPropertyChanged)));

        #endregion

        #region Properties

        /// <summary>
        /// Indicates the starting number for the range of numbers that this control can take.
        /// </summary>
        public int Start
        {
            get { return (int)GetValue(StartProperty); }
            set { SetValue(StartProperty, value); }
        }

        /// <summary>
        /// Indicates the final number for the range of numbers that this control can take.
        /// </summary>
        public int End
        {
            get { return (int)GetValue(EndProperty); }
            set { SetValue(EndProperty, value); }
        }

        /// <summary>
        /// Indicates the size of the jumps that what the control will have.
        /// </summary>
        public int Increment
        {
            get { return (int)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        #endregion

        private static void OnPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NumericChoiceControl control = o as NumericChoiceControl;
            if (control != null)
                control.UpdateText();
        }

        protected override void UpdateText()
        {
            // This guard makes the loop add at least Start, so Last below has an element to read.
            // A positive step keeps the loop from running forever.
            if (Start < End && Increment > 0)
            {
                List<int> intList = new List<int>();
                // The loop stops below End, so End itself is then appended as the final option.
                // With Start 0, End 10 and Increment 3 the list is 0, 3, 6, 9, 10.
                for (int i = Start; i < End; i += Increment)
                    intList.Add(i);
                //if the last element is not equals to End, we added as well.
                if (intList.Last<int>() != End)
                    intList.Add(End);
                // The index is checked against the built list, so in that example index 4 shows 10
                // and index 5 falls through to the empty text.
                if (SelectedIndex >= 0 && SelectedIndex < intList.Count)
                {
                    this.txtText.Text = intList[SelectedIndex].ToString();
                    return;
                }
            }
            txtText.Text = "";
        }
    }
}
