/*
 * A Prism module that, when initialized, passes the base field resource dictionary to the resolved
 * IDictionaryMergingService. It then registers every concrete Field subclass in this assembly with
 * the Unity container.
 */
using System.Linq;
using System.Windows;
using Unity;
using Microsoft.Practices.Prism.Modularity;
using ExplorerInfrastructure;
using System.Reflection;
using BaseTypesLib.Model;

namespace BaseTypesLib.ModuleDefinition
{
	public class Module : IModule
	{
		#region Fields (1) 

		private IUnityContainer container;

		#endregion Fields 

		#region Constructors (1) 

		public Module( IUnityContainer container )
		{
			this.container = container;
		}

		#endregion Constructors 

		#region Methods (1) 

		// Public Methods (1) 

		public void Initialize()
		{
			// Merge the styles
			IDictionaryMergingService dictMerger = container.Resolve<IDictionaryMergingService>();

			ResourceDictionary baseDict = new Resources.BaseFieldsRS( );
			dictMerger.MergeDictionary( baseDict );

            // Register all objects
            var types = Assembly.GetExecutingAssembly( ).GetTypes( ).Where( p => !p.IsAbstract && p.IsSubclassOf( typeof( Field ) ) ).ToList( );
            foreach( var type in types )
            {
                // Each type is registered as a named mapping from Field, keyed by its
                // assembly-qualified name, so the registrations do not replace one another. The
                // abstract TextField, ChoiceField and ListField are skipped.
                container.RegisterType( typeof( Field ), type, type.AssemblyQualifiedName );
            }
		}

		#endregion Methods 
	}
}
