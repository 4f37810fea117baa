/*
 * Each line becomes an ODFFileRecord; a line that fails to parse adds nothing.
 */
namespace FINALIZE
{
	using System.Collections;

	public class ODFList
	{
		public ArrayList Records = new ArrayList();

		public ODFList()
		{}
	
		public void AddFile(string line)
		{
			ODFFileRecord odf = new ODFFileRecord(line);
			Records.Add(odf);
		}
	}
}
