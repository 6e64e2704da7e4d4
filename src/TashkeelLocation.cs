/// <summary>
/// Holds one tashkeel character together with an int position.
/// </summary>
internal class TashkeelLocation
{
	public TashkeelLocation(char tashkeel, int position)
	{
		this.tashkeel = tashkeel;
		this.position = position;
	}

	public char tashkeel;

	public int position;
}
