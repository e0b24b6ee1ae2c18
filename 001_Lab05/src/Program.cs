using System;

partial class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("=== ЗАДАНИЕ 1. ===");
        int pokemonHp = 20;

        Console.WriteLine("=== ПОКЕЦЕНТР: ЛЕЧЕНИЕ ===");
        Console.WriteLine($"Здоровье до лечения: {pokemonHp}.");

        // Передаем переменную по ссылке, чтобы изменить её
        HealPokemon(ref pokemonHp);

        Console.WriteLine($"Здоровье после лечения: {pokemonHp}.");
        Console.WriteLine("\n=== ЗАДАНИЕ 2. ===");


        Console.WriteLine("=== ИССЛЕДОВАНИЕ ЛОКАЦИИ ===");
        Console.WriteLine("Вы зашли в высокую траву...");

        // Получаем два значения наружу
        ExploreLocation(out string foundPokemon, out int pokemonLevel);

        Console.WriteLine($"Шорох! Из кустов появляется дикий {foundPokemon}, (Уровень: {pokemonLevel})");

        Console.WriteLine("\n=== ЗАДАНИЕ 3. ===");
        Console.WriteLine("=== РЕГИСТРАЦИЯ НА ТУРНИР ===");

        // Сценарий 1: Вызываем с несколькими аргументами перед params
        RegisterForTournament(1.5, "Бульбазавр", "Чармандер");

        Console.WriteLine("-----------------------------");

        // Сценарий 2: Вызываем с большим количеством аргументов в конце
        // Any number of names can follow the difficulty; the compiler gathers them into the
        // participants array.
        RegisterForTournament(1.5, "Сквиртл", "Пикачу", "Псайдак", "Мяут");

        Console.WriteLine("=============================");
    }

    // === МЕТОДЫ ЛАБОРАТОРНОЙ ===

    // Задание 1: Метод с модификатором ref
    internal static void HealPokemon(ref int pokemonHp)
    {
        // Adds a fixed 80 with no cap, so starting from 20 the caller's variable becomes 100; a
        // larger starting value goes past 100.
        pokemonHp += 80;
        Console.WriteLine("[Покецентр] Покемон полностью здоров! Восстановлено 80 HP.");
    }

    // Задание 2: Метод с модификатором out
    internal static void ExploreLocation(out string foundPokemon, out int pokemonLevel)
    {
        // Every out parameter must be assigned before the method returns, otherwise the compiler
        // rejects it.
        foundPokemon = "Пикачу";

        // Генерируем случайный уровень для дикого покемона от 1 до 14
        Random rnd = new Random();
        // Random.Next excludes its upper bound, so (1, 15) yields levels 1 through 14; raising the
        // top level means passing one more than it.
        pokemonLevel = rnd.Next(1, 15);
    }
}
