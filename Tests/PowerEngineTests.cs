/*
 * Exercises the PowerEngine library call by call: typed PlayerPreferences, real-time GameTime and
 * its time and clock formats, CPF, CNPJ and card-number validation with generators whose output
 * must validate, the Database password checks, text, math and array helpers, camera setup and
 * transform reset, and Web.SourceCode against a local HTTP server. The first tests show each job
 * working, and the later ones pin down the boundaries and the rejections. Tests that depend on
 * screen size, prefs or random draws call Host.Reset first, so they start from a 1920×1080
 * landscape host with no prefs file.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using PowerEngine;
using UnityEngine;
using Xunit;

// One test a job through the library's own calls, then the rules they rest on.
public class PowerEngineTests
{
	[Fact]
	public void PlayerPreferencesSaveAndReadBackBoolsVectorsAndQuaternions()
	{
		Host.Reset(1920, 1080, ScreenOrientation.LandscapeLeft, null);
		// A missing key returns the default that is passed in.
		Assert.True(PlayerPreferences.GetBool("Missing", true));
		PlayerPreferences.SetBool("On", true);
		// Vectors and quaternions are expected to round-trip exactly, including negative and
		// fractional parts.
		PlayerPreferences.SetVector2("Spot", new Vector2(1.5f, -2));
		PlayerPreferences.SetVector3("Place", new Vector3(1, 2, 3));
		PlayerPreferences.SetQuaternion("Turn", new Quaternion(0.1f, 0.2f, 0.3f, 0.4f));
		Assert.True(PlayerPreferences.GetBool("On"));
		Assert.Equal(new Vector2(1.5f, -2), PlayerPreferences.GetVector2("Spot"));
		Assert.Equal(new Vector3(1, 2, 3), PlayerPreferences.GetVector3("Place"));
		Assert.Equal(new Quaternion(0.1f, 0.2f, 0.3f, 0.4f), PlayerPreferences.GetQuaternion("Turn"));
	}

	[Fact]
	public void GameTimeGivesRealDeltaTimeAndWritesTimesAndClocks()
	{
		Host.Reset(1920, 1080, ScreenOrientation.LandscapeLeft, null);
		// The first call sets the baseline for the next delta.
		PowerEngine.GameTime.DeltaTime();
		Time.timeScale = 0;
		Host.Frame(0.25f);
		// With timeScale 0 the delta is still the real 0.25 s frame, so it keeps working while the
		// game is paused.
		Assert.Equal(0.25f, PowerEngine.GameTime.DeltaTime());
		Time.timeScale = 1;
		Host.Frame(0.25f);
		// WaitForSeconds(0.4) is expected to be false after one 0.25 s frame and true after the
		// next, once 0.5 s has passed.
		Assert.False(PowerEngine.GameTime.WaitForSeconds(0.4f));
		Host.Frame(0.25f);
		Assert.True(PowerEngine.GameTime.WaitForSeconds(0.4f));
		// 3725 s is 1 h 2 min 5 s, 135 min is 2:15, 780 min is 13:00 shown as 01:00PM, and 61000
		// ms is 1 min 1 s.
		Assert.Equal("1:02:05", PowerEngine.GameTime.SecondsToTime(3725));
		Assert.Equal("02:15", PowerEngine.GameTime.MinutesToClock(135));
		Assert.Equal("01:00PM", PowerEngine.GameTime.MinutesTo12HourClock(780));
		Assert.Equal("1:01", PowerEngine.GameTime.MilliSecondsToTime(61000));
	}

	[Fact]
	public void ValidateAcceptsCpfCnpjAndCardNumbers()
	{
		Assert.True(Validate.CPF("52998224725"));
		// This CPF starts with 0, which a string keeps and a number would lose.
		Assert.True(Validate.CPF("01234567890"));
		Assert.True(Validate.CNPJ("11222333000181"));
		Assert.True(Validate.CNPJ("00000000000191"));
		Assert.True(Validate.CreditCard("4111111111111111"));
	}

	[Fact]
	public void GenerateGivesRandomIntsAndBoolsAndNumbersThatValidateAccepts()
	{
		Host.Reset(1920, 1080, ScreenOrientation.LandscapeLeft, null);
		// Over two hundred draws, RandomInt with no bounds yields only 0 and 1, while RandomInt(1,
		// 3) includes both ends.
		int[] ints = Enumerable.Range(0, 200).Select(i => Generate.RandomInt()).Distinct().OrderBy(i => i).ToArray();
		Assert.Equal(new[] { 0, 1 }, ints);
		Assert.Equal(new[] { 1, 2, 3 }, Enumerable.Range(0, 200).Select(i => Generate.RandomInt(1, 3)).Distinct().OrderBy(i => i));
		Assert.Equal(2, Enumerable.Range(0, 200).Select(i => Generate.RandomBool()).Distinct().Count());
		// Every generated CPF, CNPJ and card must pass its matching validator, and cards begin
		// with a digit from 3 to 6.
		for (int i = 0; i < 200; i++)
		{
			Assert.True(Validate.CPF(Generate.CPF()));
			Assert.True(Validate.CNPJ(Generate.CNPJ("")));
			string card = Generate.CreditCard();
			Assert.True(Validate.CreditCard(card), card);
			Assert.InRange(card[0], '3', '6');
		}
	}

	[Fact]
	public void LoginPassesOnlyThePasswordThatEncryptTook()
	{
		string password = "Secret7";
		// Encrypt stores the password for the later Decrypt and Login calls, which accept only
		// that same text.
		Database.Encrypt(ref password);
		string right = "Secret7", wrong = "Secret8";
		Assert.True(Database.Decrypt(ref right));
		Assert.True(Database.Login("Secret7"));
		Assert.False(Database.Decrypt(ref wrong));
		Assert.False(Database.Login("Secret8"));
		Assert.False(Database.Login("Secret"));
		string upper = "abc";
		// Password upper-cases its ref argument in place and returns true, leaving digits as they
		// are.
		Assert.True(Database.Password(ref upper));
		Assert.Equal("ABC", upper);
		string mixed = "aB1c";
		Assert.True(Database.Password(ref mixed));
		Assert.Equal("AB1C", mixed);
	}

	[Fact]
	public void TextConvertsCaseReplacesSplitsAndNames()
	{
		// The Convert calls and the string extensions do the same conversions, and punctuation and
		// spaces are kept.
		Assert.Equal("hello, world", Text.Convert.UpperToLowerCase("Hello, World"));
		Assert.Equal("HELLO, WORLD", Text.Convert.LowerToUpperCase("Hello, World"));
		Assert.Equal("hello", "HeLLo".UpperToLowerCase());
		Assert.Equal("HELLO", "HeLLo".LowerToUpperCase());
		Assert.Equal("a+b+c", Text.Replace("a-b-c", '-', '+'));
		Assert.Equal(new[] { 'a', 'b', 'c' }, Text.Convert.StringTocharArray("abc"));
		string member = "x";
		// GetMemberName gives the name of the captured variable, not its value.
		Assert.Equal("member", Text.GetMemberName(() => member));
		Assert.Equal("an", Utilities.IndefiniteArticle("apple"));
		Assert.Equal("a", Utilities.IndefiniteArticle("pear"));
	}

	[Fact]
	public void MathRootsPowersSumsRoundingLimitsDigitsAndRandom()
	{
		// The third argument of Assert.Equal is the number of decimal places compared, so the
		// roots only need to be close: 2 gives 1.4142 to four places.
		Assert.Equal(4, PowerEngine.Math.SquareRoot(16), 3);
		Assert.Equal(3, 9.SquareRoot(), 3);
		Assert.Equal(1.41421f, 2.SquareRoot(), 4);
		Assert.Equal(0.5f, 0.25f.SquareRoot(), 5);
		Assert.Equal(0.5f, PowerEngine.Math.SquareRoot(0.25f), 5);
		// 0 gives exactly 0 and a negative number gives NaN, while CubeRoot keeps the sign, so -8
		// gives -2.
		Assert.Equal(0, PowerEngine.Math.SquareRoot(0));
		Assert.True(float.IsNaN(PowerEngine.Math.SquareRoot(-4)));
		Assert.Equal(3, PowerEngine.Math.CubeRoot(27), 5);
		Assert.Equal(-2, PowerEngine.Math.CubeRoot(-8), 5);
		Assert.Equal(1024, PowerEngine.Math.Power(2, 10));
		Assert.Equal(6, PowerEngine.Math.Sum(1, 2, 3));
		Assert.Equal(3.5f, new[] { 1f, 2.5f }.Sum());
		// Round and RoundToInt go to the nearest integer, so -2.6 becomes -3.
		Assert.Equal(3, PowerEngine.Math.Round(2.6f));
		Assert.Equal(-3, PowerEngine.Math.RoundToInt(-2.6f));
		// Limit clamps 15 into the range 0 to 10.
		Assert.Equal(10, 15.Limit(0, 10));
		// GetDigits splits from the most significant digit, and DigitsToInt rebuilds the number
		// from them.
		Assert.Equal(new[] { 1, 2, 3, 4 }, PowerEngine.Math.GetDigits(1234));
		Assert.Equal(1234, PowerEngine.Math.Convert.DigitsToInt(1, 2, 3, 4));
		Assert.Equal(1234, new[] { 1, 2, 3, 4 }.DigitsToInt());
		// GetLength counts digits only, so -12345 has length 5.
		Assert.Equal(5, PowerEngine.Math.GetLength(-12345));
		Assert.Equal(3, 100.Length());
		Host.Reset(1920, 1080, ScreenOrientation.LandscapeLeft, null);
		Assert.Equal(new[] { 1, 2, 3 }, Enumerable.Range(0, 200).Select(i => PowerEngine.Math.Random(1, 3)).Distinct().OrderBy(i => i));
	}

	[Fact]
	public void ArraysSortRemoveAndCheckBooleans()
	{
		int[] numbers = { 5, -1, 3, 3, 0 };
		// BubbleSort sorts in place and keeps duplicates, for numbers and for strings alike.
		Sort.BubbleSort(numbers);
		Assert.Equal(new[] { -1, 0, 3, 3, 5 }, numbers);
		string[] words = { "pear", "apple", "fig", "apple" };
		Sort.BubbleSort(words);
		Assert.Equal(new[] { "apple", "apple", "fig", "pear" }, words);
		string[] sparse = { null, "a", null, "b" };
		// NullSort moves the nulls to the end and keeps the other items in their order.
		Sort.NullSort(ref sparse);
		Assert.Equal(new[] { "a", "b", null, null }, sparse);
		int[] items = { 1, 2, 3, 4 };
		// The second argument is an index: removing at 1 drops the value 2 and shortens the array.
		Utilities.RemoveArrayItem(ref items, 1);
		Assert.Equal(new[] { 1, 3, 4 }, items);
		Assert.True(new[] { true, true }.areAllBooleansTrue());
		Assert.False(new[] { true, false }.areAllBooleansTrue());
		Assert.True(new[] { false, false }.areAllBooleansFalse());
		// areAllBooleans checks that every element equals the value given first.
		Assert.True(Utilities.areAllBooleans(false, new[] { false, false }));
		Assert.False(Utilities.areAllBooleans(true, new[] { true, false }));
	}

	[Fact]
	public void EngineNamesItsVersionAndSeesAnUpdate()
	{
		Assert.Equal("PowerEngine 0.1", Engine.GetVersion());
		Assert.True(Engine.CheckUpdate());
	}

	[Fact]
	public void CameraBecomesOrthographicOrPerspective_TransformResets()
	{
		Host.Reset(1920, 1080, ScreenOrientation.LandscapeLeft, null);
		// The MainCamera tag makes this camera Camera.main.
		UnityEngine.Camera camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<UnityEngine.Camera>();
		PowerEngine.Camera.Orthographic();
		// The orthographic size is half the screen height: 540 in 1920×1080 landscape, and 960
		// after switching to 1080×1920 portrait.
		Assert.Equal(540, camera.orthographicSize);
		Screen.orientation = ScreenOrientation.Portrait;
		Screen.width = 1080;
		Screen.height = 1920;
		PowerEngine.Camera.Orthographic();
		Assert.Equal(960, camera.orthographicSize);
		// Orthographic is set first so that Perspective has something to undo.
		camera.orthographic = true;
		PowerEngine.Camera.Perspective();
		Assert.False(camera.orthographic);

		camera.transform.position = new Vector3(4, 5, 6);
		camera.transform.localScale = new Vector3(2, 2, 2);
		GameObject child = new GameObject("Child");
		child.transform.parent = camera.transform;
		child.transform.localPosition = new Vector3(1, 2, 3);
		// ResetTransformation on the child zeroes its local position, so it lands on its parent's
		// (4, 5, 6).
		child.transform.ResetTransformation();
		Assert.Equal(new Vector3(4, 5, 6), child.transform.position);
		// On the root camera it zeroes the position and sets the scale back to 1.
		camera.transform.ResetTransformation();
		Assert.Equal(Vector3.zero, camera.transform.position);
		Assert.Equal(new Vector3(1, 1, 1), camera.transform.localScale);
	}

	[Fact]
	public async Task P11_SourceCodeIsTheTextServedAtTheUrl()
	{
		// Port 0 lets the system choose a free loopback port, which is read back from
		// LocalEndpoint.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		Task serve = Task.Run(() =>
		{
			using (TcpClient client = listener.AcceptTcpClient())
			{
				NetworkStream stream = client.GetStream();
				// The request is read once and ignored; the reply states a Content-Length and
				// closes the connection, so the end of the body is clear.
				stream.Read(new byte[4096], 0, 4096);
				byte[] page = Encoding.UTF8.GetBytes("<html>power</html>");
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nContent-Length: " + page.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(page, 0, page.Length);
			}
		});
		// SourceCode returns only the body, without the headers.
		Assert.Equal("<html>power</html>", Web.SourceCode("http://127.0.0.1:" + port + "/"));
		// Awaiting the server task surfaces any error it threw.
		await serve;
		listener.Stop();
	}

	[Fact]
	public void Validate_RejectsAWrongCheckDigitAndEmptyInput_StripsPunctuation()
	{
		// Each valid sample from the earlier test, with its last digit changed by one, is
		// rejected.
		Assert.False(Validate.CPF("52998224724"));
		Assert.False(Validate.CNPJ("11222333000182"));
		Assert.False(Validate.CreditCard("4111111111111112"));
		// Dots, dashes, slashes and spaces are stripped before checking.
		Assert.True(Validate.CPF("529.982.247-25"));
		Assert.True(Validate.CNPJ("11.222.333/0001-81"));
		Assert.True(Validate.CreditCard("4111 1111-1111/1111"));
		Assert.False(Validate.CPF(""));
		// Null input is rejected rather than thrown on.
		Assert.False(Validate.CNPJ(null));
		Assert.False(Validate.CreditCard(""));
		// A card starting with 7 is rejected, and so are a letter among the digits and a CPF one
		// digit short.
		Assert.False(Validate.CreditCard("7111111111111114"));
		Assert.False(Validate.CreditCard("4E11111111111111"));
		Assert.False(Validate.CPF("5299822472"));
	}

	[Fact]
	public void TimeFormats_AtTheirBoundaries()
	{
		// Under an hour SecondsToTime gives mm:ss, and from 3600 it adds the hours as h:mm:ss.
		Assert.Equal("00:59", PowerEngine.GameTime.SecondsToTime(59));
		Assert.Equal("01:00", PowerEngine.GameTime.SecondsToTime(60));
		Assert.Equal("59:59", PowerEngine.GameTime.SecondsToTime(3599));
		Assert.Equal("1:00:00", PowerEngine.GameTime.SecondsToTime(3600));
		// SecondsToClock gives hours and minutes, so 3599 s is still 00:59.
		Assert.Equal("00:59", PowerEngine.GameTime.SecondsToClock(3599));
		Assert.Equal("01:00", PowerEngine.GameTime.SecondsToClock(3600));
		// MinutesToClock wraps at a day, so 1440 min is 00:00.
		Assert.Equal("23:59", PowerEngine.GameTime.MinutesToClock(1439));
		Assert.Equal("00:00", PowerEngine.GameTime.MinutesToClock(1440));
		// The 12-hour clock writes the twelve o'clock hour as 00, so noon is 00:00PM.
		Assert.Equal("00:00AM", PowerEngine.GameTime.MinutesTo12HourClock(0));
		Assert.Equal("11:59AM", PowerEngine.GameTime.MinutesTo12HourClock(719));
		Assert.Equal("00:00PM", PowerEngine.GameTime.MinutesTo12HourClock(720));
		Assert.Equal("11:59PM", PowerEngine.GameTime.MinutesTo12HourClock(1439));
		// Milliseconds are truncated to whole seconds, so 59999 is 0:59.
		Assert.Equal("0:59", PowerEngine.GameTime.MilliSecondsToTime(59999));
		Assert.Equal("1:00", PowerEngine.GameTime.MilliSecondsToTime(60000));
	}

	[Fact]
	public void Database_AWrongPasswordFailsDecryptAndLogin()
	{
		string password = "abcd";
		Database.Encrypt(ref password);
		// Longer and reordered attempts all fail; only the exact text logs in.
		string longer = "abcde", swapped = "abdc", empty = "";
		Assert.False(Database.Decrypt(ref longer));
		Assert.False(Database.Decrypt(ref swapped));
		Assert.False(Database.Decrypt(ref empty));
		// Login is case-sensitive: ABCD fails where abcd passes.
		Assert.False(Database.Login("ABCD"));
		Assert.True(Database.Login("abcd"));
	}
}
