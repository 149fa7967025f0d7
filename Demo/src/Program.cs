/*
 * Entry point: returns at once if an earlier instance is activated, else runs MainWindow,
 * swallowing any exception.
 */
using System;
using BribeVan.Core;
using BribeVan.Presentation;

namespace Demo
{
	static class Program
	{
		[MTAThread()]
		static void Main()
		{
             if (Application.ActivatePreviousInstance("ManagedBribeVan.Demo")) return;

            try
            {
                Application.Run(new MainWindow());
            }
            catch (Exception)
            {
            }
        }
	}
}
