using System;

namespace WorkCounter.Properties
{
	/// <summary>
	/// Reads the icons of Resources.resx.
	/// </summary>
	internal class Resources
	{
		static System.Resources.ResourceManager resourceMan = new System.Resources.ResourceManager("WorkCounter.Properties.Resources", typeof(Resources).Assembly);
		
		internal static System.Drawing.Icon clock_actif
		{
			get { return (System.Drawing.Icon)resourceMan.GetObject("clock_actif"); }
		}
		
		internal static System.Drawing.Icon clock_inactif
		{
			get { return (System.Drawing.Icon)resourceMan.GetObject("clock_inactif"); }
		}
	}
}
