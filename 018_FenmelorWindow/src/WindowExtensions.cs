using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Window
{
	public static class WindowExtensions
	{
		/**
		 * Extension method for IWindow collections to retrieve all names
		 **/
		public static IEnumerable<string> GetNames( this IEnumerable<IWindow> windows )
		{
			return windows.Select( window => window.Name );
		}
		
		public static bool Contains( this IEnumerable<IWindow> windows, string name )
		{
			// Names are compared with ordinary case-sensitive string equality.
			return GetNames(windows).Contains( name );
		}
		
		/// <summary>
		/// Returns the first match when names repeat. It throws KeyNotFoundException instead of
		/// returning null when there is no match.
		/// </summary>
		public static IWindow GetWindowByName( this IEnumerable<IWindow> windows, string name )
	   	{
			// get first window with the specified name, or if there is none,
			// the default value for its type (i.e. null)
			var window = windows.Where( w => w.Name == name ).FirstOrDefault();
			
			if (window == null)
				throw new KeyNotFoundException(String.Format("No window with the name '{0}' found in the collection.", name));
			
			return window;
		}
	}
}
