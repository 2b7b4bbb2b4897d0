/*
 * Entry point: runs the solution main form on a single-threaded apartment.
 */
using System;
using System.Windows.Forms;

namespace SolutionManager
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new frmSolution());
		}
	}
}
