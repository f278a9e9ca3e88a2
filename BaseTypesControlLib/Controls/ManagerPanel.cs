/*
 * Base panel for layout managers that holds four flags and no layout of its own. UseAllWidth and
 * UseAllHeight let the panel ask for all the space offered, and they also satisfy IUseAllWidth and
 * IUseAllHeight. VerticalScroll and HorizontalScroll tell a subclass to measure children against
 * MAX_SIZE instead of the offered size on that axis. VerticalManager reads all four in its
 * MeasureOverride.
 */
using System.Windows;
using BaseTypesLib.Interfaces;
using System.Windows.Controls;

namespace BaseTypesControlLib.Controls
{
    public class ManagerPanel: Panel, IUseAllWidth, IUseAllHeight
    {
        /// <summary>
        /// Finite bound that subclasses hand to children on a scrolled axis, so children measure
        /// against a large, fixed size there rather than the space the parent offers.
        /// </summary>
        protected const int MAX_SIZE = 262143;
        /// <summary>
        /// Each flag is registered with AffectsMeasure and AffectsArrange, so setting it at run
        /// time triggers a new layout pass with no extra code.
        /// </summary>
        public static readonly DependencyProperty UseAllWidthProperty = DependencyProperty.Register(
            "UseAllWidth",
            typeof(bool),
            typeof(ManagerPanel),
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        public static readonly DependencyProperty UseAllHeightProperty = DependencyProperty.Register(
            "UseAllHeight",
            typeof(bool),
            typeof(ManagerPanel),
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// When true in VerticalManager, children measure against MAX_SIZE in height, while the
        /// panel's own desired height is still capped to the offered height.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollProperty = DependencyProperty.Register(
            "VerticalScroll",
            typeof(bool),
            typeof(ManagerPanel),
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        public static readonly DependencyProperty HorizontalScrollProperty = DependencyProperty.Register(
            "HorizontalScroll",
            typeof(bool),
            typeof(ManagerPanel),
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        #region Constructors

        public ManagerPanel()
            : base()
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// Indicates if the panel should use all the available space in width or just the minimum needed.
        /// </summary>
        public bool UseAllWidth
        {
            get { return (bool)GetValue(UseAllWidthProperty); }
            set { SetValue(UseAllWidthProperty, value); }
        }

        /// <summary>
        /// Indicates if the panel should use all the available space in height or just the minimum needed.
        /// </summary>
        public bool UseAllHeight
        {
            get { return (bool)GetValue(UseAllHeightProperty); }
            set { SetValue(UseAllHeightProperty, value); }
        }

        public bool VerticalScroll
        {
            get { return (bool)GetValue(VerticalScrollProperty); }
            set { SetValue(VerticalScrollProperty, value); }
        }

        public bool HorizontalScroll
        {
            get { return (bool)GetValue(HorizontalScrollProperty); }
            set { SetValue(HorizontalScrollProperty, value); }
        }

        #endregion
    }
}
