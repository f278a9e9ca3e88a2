/*
 * Builds toolbox entries from the Field registrations the container returns and skips abstract
 * types. Each entry is named after its runtime type and put in the "Managers" or "Fields"
 * category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BBInterfaceNET.CommonServices;
using BaseTypesLib.Model;
using Unity;

namespace BBInterfaceNET.Toolbox.Services
{
	public class ToolboxService : IToolboxService
	{
		private IUnityContainer container;
		
		public ToolboxService(IUnityContainer container)
		{
			this.container = container;
		}
		
        public List<ToolboxItem> GetItems()
        {
            IEnumerable<Field> fields = container.ResolveAll<Field>(); 

            return
            (from p in fields
                 where p.GetType().IsAbstract == false
                 select new ToolboxItem() { 
                    Description = p.GetType().Name,
                    Type = p.GetType(),
                    Category = GetCategory(p)}).ToList();
        }

        /// <summary>
        /// Any Manager instance, including subclasses, goes to "Managers", and every other field
        /// goes to "Fields".
        /// </summary>
        private string GetCategory(Field field)
        {
            if (field is Manager)
                return "Managers";
            else
                return "Fields";            
        }
	}
}
