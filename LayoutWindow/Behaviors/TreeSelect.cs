/*
 * Lets XAML attach a command to a TreeView so that double-clicking the tree runs it. Setting
 * Command or CommandParameter on a TreeView raises a change callback. The callback fetches the
 * tree's single behavior object, kept in a private attached property and created on first use,
 * then copies the new value into it. Both properties share that one behavior, so they can be set
 * in either order. On elements that are not TreeViews, the values are stored but do nothing.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.Commands;

namespace LayoutWindow.Behaviors
{
    public class TreeSelect : DependencyObject
    {
        /// <summary>
        /// Each change is forwarded to the tree's behavior. A null value or a value that is not an
        /// ICommand leaves the behavior with no command.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(TreeSelect), new PropertyMetadata(OnSetCommandCallback));
        //注册附加属性
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(TreeSelect), new PropertyMetadata(OnSetCommandParameterCallback));

        /// <summary>
        /// This private property caches one behavior per tree, so later sets reuse it instead of
        /// creating another behavior with another double-click handler.
        /// </summary>
        private static readonly DependencyProperty TreeSelectCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("TreeSelectCommandBehavior", typeof(TreeSelectCommandBehavior), typeof(TreeSelect), null);
        //Get
        public static ICommand GetCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(CommandProperty);
        }
        //Set
        public static void SetCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(CommandProperty, value);
        }
        //Get
        public static object GetCommandParameter(DependencyObject obj)
        {
            return obj.GetValue(CommandParameterProperty);
        }
        //Set
        public static void SetCommandParameter(DependencyObject obj, object value)
        {
            obj.SetValue(CommandParameterProperty, value);
        }
        /// <summary>
        /// This runs after the value has changed. Targets that are not a TreeView are skipped
        /// silently.
        /// </summary>
        private static void OnSetCommandCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            TreeView tree = dependencyObject as TreeView;
            if (tree != null)
            {              
                TreeSelectCommandBehavior behavior = GetOrCreateBehavior(tree);
                behavior.Command = e.NewValue as ICommand;
            }
        }

        private static void OnSetCommandParameterCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            TreeView tree = dependencyObject as TreeView;
            if (tree != null)
            {
                TreeSelectCommandBehavior behavior = GetOrCreateBehavior(tree);
                behavior.CommandParameter = e.NewValue;
            }
        }

        /// <summary>
        /// Whichever property is set first creates the behavior here. Later calls for the same tree
        /// return that same object.
        /// </summary>
        private static TreeSelectCommandBehavior GetOrCreateBehavior(TreeView tree)
        {
            //获取选择行为
            var behavior = tree.GetValue(TreeSelectCommandBehaviorProperty) as TreeSelectCommandBehavior;
            //若为空，默认创建一个选择行为，且绑定TreeSelectCommandBehaviorProperty对象
            if (behavior == null)
            {
                //初始化选择行为
                behavior = new TreeSelectCommandBehavior(tree);
                //设置选择行为
                tree.SetValue(TreeSelectCommandBehaviorProperty, behavior);
            }
            return behavior;
        }
    }
}
