// Scans each image file named on the command line and prints every barcode it holds.
using System;
using RalraLor;

class Program
{
	static void Main(string[] args)
	{
		using (var reader = new BarcodeReader())
		{
			foreach (string file in args)
			{
				int count = reader.ScanBarCode(file);
				Console.WriteLine("{0}: {1} barcode(s){2}", file, count, count < 0 ? " - " + reader.message : "");
				for (int i = 1; i <= count; i++)
					Console.WriteLine("  {0} [{1}] page {2} at {3}", reader.GetBarString(i), reader.GetBarStringType(i),
						reader.GetBarStringPage(i), reader.GetBarStringRect(i));
			}
		}
	}
}
