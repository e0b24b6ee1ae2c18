/*
 * Runs the Lab05Console program with no input and checks the output of its three tasks.
 */
using System.Text.RegularExpressions;

public class Lab05ConsoleTests
{
    [Fact]
    public void Runs_the_three_tasks()
    {
        string output = ConsoleRun.Run("Lab05Console");

        Assert.Contains("Здоровье до лечения: 20.", output);
        Assert.Contains("Здоровье после лечения: 100.", output);
        Match wild = Regex.Match(output, @"дикий Пикачу, \(Уровень: (\d+)\)");
        Assert.True(wild.Success);
        // The wild Pikachu's level is random, so only its range of 1 to 14 is checked.
        Assert.InRange(int.Parse(wild.Groups[1].Value), 1, 14);
        // Both groups print the same stadium coefficient of 1.5, and each group ends with its own
        // separator line.
        Assert.Contains("Коэффициент стадиона: 1.5\nСписок участников:\n* Бульбазавр\n* Чармандер\n-----", output);
        Assert.Contains("Коэффициент стадиона: 1.5\nСписок участников:\n* Сквиртл\n* Пикачу\n* Псайдак\n* Мяут\n=====", output);
    }
}
