// Stand-in for the phone: starts the app and prints its screen, then takes one action a line
// from standard input (see Phone.Do) and prints the screen after each, until "quit".
using Device;

using var phone = new Phone();
Console.WriteLine(phone.Screen());
string line;
while (!phone.HasEnded && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
	if (line.Trim().Length > 0)
	{
		Console.WriteLine($"> {line.Trim()}");
		Console.WriteLine(phone.Do(line.Trim()));
	}
}
