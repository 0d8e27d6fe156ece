namespace SELLERIX.NetPF3
{
	/// <summary>
	/// What a terminal's WaitForData saw. Processed is another name of DataReceived.
	/// </summary>
	public enum ShellProcessingResult
	{
		Timeout = 0,
		DataReceived = 1,
		Processed = DataReceived,
		Closed = 2,
	}
}
