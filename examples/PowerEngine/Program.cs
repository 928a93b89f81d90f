using System;
using PowerEngine;

// dotnet run --project examples/PowerEngine -- [NUMBER ...]
// Calls the library as a game would: checks the numbers given, generates new ones, logs in with an
// encrypted password and writes times.
foreach (string number in args)
	Console.WriteLine(number + ": CPF " + Validate.CPF(number) + ", CNPJ " + Validate.CNPJ(number) + ", card " + Validate.CreditCard(number));

string cpf = Generate.CPF(), cnpj = Generate.CNPJ(""), card = Generate.CreditCard();
Console.WriteLine("generated CPF " + cpf + " (valid " + Validate.CPF(cpf) + "), CNPJ " + cnpj + " (valid " + Validate.CNPJ(cnpj) + "), card " + card + " (valid " + Validate.CreditCard(card) + ")");

string password = "PowerEngine";
Database.Encrypt(ref password);
Console.WriteLine("Login after Encrypt: \"PowerEngine\" " + Database.Login("PowerEngine") + ", \"powerengine\" " + Database.Login("powerengine"));
Console.WriteLine("SecondsToTime(3725) = " + GameTime.SecondsToTime(3725) + ", MinutesTo12HourClock(780) = " + GameTime.MinutesTo12HourClock(780));
