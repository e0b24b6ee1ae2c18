using System;

partial class Program
{
    // === МЕТОДЫ ЛАБОРАТОРНОЙ ===

    // Задание 3: Метод с модификатором in и params
    internal static void RegisterForTournament(in double difficulty, params string[] participants)
    {
        // The in parameter is read-only here, so assigning to difficulty would not compile.
        Console.WriteLine($"Коэффициент стадиона: {difficulty}");
        Console.WriteLine("Список участников:");

        // Перебираем массив participants
        foreach (var pokemon in participants)
        {
            Console.WriteLine($"* {pokemon}");
        }
    }
}
