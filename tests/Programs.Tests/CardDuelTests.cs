/*
 * Tests the CardDuel console program by feeding it scripted answers and matching its printed text.
 * Play builds the twelve card answers with chosen damages and HP, then appends the duel answers.
 * The opponent Булбазавр always starts at 70 HP. The first test checks the card printout and a
 * plain win, the second the stun, critical, weakness and resistance rules, and the third that bad
 * answers are asked again.
 */
using System.Text.RegularExpressions;

public class CardDuelTests
{
    // The card's twelve answers: stage, name, species, attack 1 with effect and damage, attack 2 with effect
    // and damage, weakness, resistance and HP; then the duel's answers.
    static string Play(int damage1, int damage2, int hp, params object[] duel)
    {
        // Only the two damages and the HP vary between tests; every other card answer stays fixed.
        object[] card = { "Basic", "Пикачу", "Мышь", "Гром", "Оглушает", damage1, "Удар", "Крит", damage2, "Земля", "Сталь", hp };
        // The card answers come first, so the program has read the whole card before any duel
        // question.
        return ConsoleRun.Run("CardDuel", card.Concat(duel).ToArray());
    }

    [Fact]
    public void Reads_and_prints_the_card_then_plays_the_duel_to_a_winner()
    {
        // The drop from 70 to 50 is attack 1's 20 damage. The drop from 50 to 10 is attack 2's 30
        // plus the 10 a critical adds.
        string output = Play(20, 30, 60, 1, 1, 2, 1, 3, 1, 0);

        Assert.Matches(@"\[Basic\] Пикачу +ОЖ: 60\n", output);
        Assert.Contains("Вид: Мышь", output);
        Assert.Matches(@"\[Атака 1\] Гром +Урон: 20\nЭффект: Оглушает\n", output);
        Assert.Matches(@"\[Атака 2\] Удар +Урон: 30\+\nЭффект: Крит\n", output);
        Assert.Contains("Слабость: Земля | Устойчивость: Сталь", output);
        Assert.Contains("СТАРТ ДУЭЛИ: Пикачу (HP: 60) VS Булбазавр (HP: 70)", output);
        Assert.Contains("Итог раунда: Пикачу HP: 60 | Булбазавр HP: 50", output);
        Assert.Contains("Итог раунда: Пикачу HP: 45 | Булбазавр HP: 10", output);
        Assert.Contains("Булбазавр нокаутирован!", output);
        Assert.EndsWith("Победитель: Пикачу!\n======================================================================\n", output);
    }

    [Fact]
    public void Duel_rules_stun_critical_weakness_resistance_and_knockout()
    {
        string output = Play(5, 5, 50,
            1, 1,      // stunned: the opponent skips this turn
            1, 0, 1,   // no stun, so the opponent strikes: weakness 15 * 2
            2, 1, 2,   // critical 5 + 10; resistance deals 0
            2, 0, 1);  // weakness again takes HP from 20 below 0

        // Only the first round's stun makes the opponent skip, so the phrase appears exactly once.
        Assert.Single(Regex.Matches(output, "пропускает ход"));
        Assert.Contains("Итог раунда: Пикачу HP: 50 | Булбазавр HP: 65", output);
        Assert.Contains("Итог раунда: Пикачу HP: 20 | Булбазавр HP: 60", output);
        Assert.Contains("Нанесен усиленный урон: 15", output);
        Assert.Contains("Нанесено урона : 0", output);
        Assert.Contains("Итог раунда: Пикачу HP: 20 | Булбазавр HP: 45", output);
        Assert.Contains("Пикачу нокаутирован!", output);
        Assert.Contains("Победитель: Булбазавр!", output);
    }

    [Fact]
    public void Out_of_range_or_non_numeric_answers_are_asked_again()
    {
        // "3" is out of range, while "x", "" and "y" are not integers. Attack 1's 100 damage then
        // knocks out the 70 HP opponent in one hit.
        string output = Play(100, 5, 50, 3, "x", "", 1, "y", 0);

        // The action prompt appears twice, the first time and again after "3"; the non-numeric
        // answers get the integer message instead.
        Assert.Equal(2, Regex.Matches(output, @"Выберите действие \(1 - Гром, 2 - Удар\)").Count);
        Assert.Equal(3, Regex.Matches(output, "Введите целое число").Count);
        Assert.Contains("Спецэффект не сработал", output);
        Assert.Contains("Победитель: Пикачу!", output);
    }
}
