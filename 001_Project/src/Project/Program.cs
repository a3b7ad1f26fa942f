namespace Project
{
#if WINDOWS || XBOX
	static class Program
	{
		static void Main(string[] args)
		{
			using (Game1 game = new Game1())
			{
				game.Components.Add(new Stubs.MouseTouch(game));
				game.Run();
			}
		}
	}
#endif
}
