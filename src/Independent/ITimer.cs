namespace Independent
{
	public interface ITimer
	{
	}
}
