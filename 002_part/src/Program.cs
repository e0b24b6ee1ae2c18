/*
 * Runs a single console duel between a card the user describes and a fixed opponent. Main reads
 * the card's text fields, two attack damages and starting HP, prints them as a card, then loops
 * over rounds until one side's HP reaches zero. All state lives in Main's local variables.
 * ReadNumber supplies every numeric answer, including the user's rulings on whether a special
 * effect fires and which attack type the opponent uses, so typed choices decide the outcome and
 * nothing is random.
 */
using System;

class Program
{
    static void Main(string[] args)
    {
        // ==========================================
        // РАЗДЕЛ 1: ИНИЦИАЛИЗАЦИЯ ДАННЫХ
        // ==========================================
        Console.WriteLine("======================================================================");
        Console.WriteLine("ИНИЦИАЛИЗАЦИЯ КАРТОЧКИ ПОКЕМОНА");
        Console.WriteLine("----------------------------------------------------------------------");

        Console.Write("Введите стадию развития: ");
        string stage = Console.ReadLine();

        Console.Write("Введите имя покемона: ");
        string name = Console.ReadLine();

        Console.Write("Введите вид покемона: ");
        string species = Console.ReadLine();

        Console.Write("Введите название 1-й атаки: ");
        string attack1 = Console.ReadLine();

        Console.Write("Введите эффект 1-й атаки: ");
        string effect1 = Console.ReadLine();

        Console.Write("Введите базовый урон 1-й атаки: ");
        // Damage values are used as entered with no range check; a negative value would raise the
        // opponent's HP when the attack lands.
        int damage1 = ReadNumber();

        Console.Write("Введите название 2-й атаки: ");
        string attack2 = Console.ReadLine();

        Console.Write("Введите эффект 2-й атаки: ");
        string effect2 = Console.ReadLine();

        Console.Write("Введите базовый урон 2-й атаки: ");
        int damage2 = ReadNumber();

        Console.Write("Введите уязвимость: ");
        string weakness = Console.ReadLine();

        Console.Write("Введите устойчивость: ");
        string resistance = Console.ReadLine();

        Console.Write("Введите текущее HP: ");
        int yourHp = ReadNumber();

        // The opponent is fixed at 70 HP and 15 base damage, and neither value changes during the
        // duel.
        string enemyName = "Булбазавр";
        int enemyHp = 70;
        int enemyBaseDamage = 15;
        int round = 1;
        int choice, input;
        // Set only by a successful effect of attack 1 and cleared after the opponent skips one
        // turn, so a stun never lasts past the opponent's next turn.
        bool stunEffect = false;

        // ==========================================
        // РАЗДЕЛ 2: ВЫВОД КАРТОЧКИ
        // ==========================================
        Console.WriteLine("\n======================================================================");
        Console.WriteLine($"[{stage}] {name}                                        ОЖ: {yourHp}");
        Console.WriteLine("----------------------------------------------------------------------");
        Console.WriteLine("Вид: " + species);
        Console.WriteLine("----------------------------------------------------------------------");
        Console.WriteLine($"[Атака 1] {attack1}                                          Урон: {damage1}");
        Console.WriteLine("Эффект: " + effect1);
        // The plus sign marks that attack 2 can deal 10 more than this value when its condition is
        // confirmed in a round.
        Console.WriteLine($"\n[Атака 2] {attack2}                                     Урон: {damage2}+");
        Console.WriteLine("Эффект: " + effect2);
        Console.WriteLine("----------------------------------------------------------------------");
        Console.WriteLine("Слабость: " + weakness + " | Устойчивость: " + resistance);
        Console.WriteLine("======================================================================");
        
        Console.WriteLine("\nПриготовьтесь к дуэли!");
        // Prints 3.., 2.., 1.. at once, with no delay between the lines.
        for (int t = 3; t >= 1; t--)
        {
            Console.WriteLine($"{t}..");
        }

        Console.WriteLine($"\n=== СТАРТ ДУЭЛИ: {name} (HP: {yourHp}) VS {enemyName} (HP: {enemyHp}) ===");

        // ==========================================
        // РАЗДЕЛ 3: ИГРОВОЙ ЦИКЛ
        // ==========================================
        while (yourHp > 0 && enemyHp > 0)
        {
            Console.WriteLine($"\n--- Раунд {round} ---");

            // Шаг 1: Выбор игрока
            do
            {
                Console.Write("Выберите действие (1 - " + attack1 + ", 2 - " + attack2 + "): ");
                // ReadNumber asks again for text that is not a whole number; the loop re-asks for
                // numbers other than 1 and 2.
                choice = ReadNumber();
            } while (choice != 1 && choice != 2);

            // Шаг 2: Обработка атаки с вводом условий и спецэффектом
            if (choice == 1)
            {
                // Attack 1 always deals its base damage first. The prompt that follows only
                // decides whether the opponent loses its next turn.
                enemyHp = enemyHp - damage1;
                
                do
                {
                    Console.Write("[" + attack1 + "] Проверка условия спецэффекта (1 - Сработал, 0 - Нет): ");
                    input = ReadNumber();
                } while (input != 0 && input != 1);

                if (input == 0)
                {
                    Console.WriteLine("Результат: Спецэффект не сработал.");
                }
                else
                {
                    stunEffect = true;
                    Console.WriteLine("Результат: Спецэффект сработал! " + enemyName + " потерял возможность атаковать!");
                }
            }
            else
            {
                // Спецэффект атаки 2: +10 урона, если выполняется условие
                do
                {
                    Console.Write("[" + attack2 + "] Проверка условия спецэффекта (1 - Критический урон, 0 - Обычный): ");
                    input = ReadNumber();
                } while (input != 0 && input != 1);

                if (input == 0)
                {
                    enemyHp = enemyHp - damage2;
                    Console.WriteLine("Результат: Базовый урон: " + damage2);
                }
                else
                {
                    // For example, with an entered damage of 20, a confirmed condition removes 30
                    // HP instead of 20.
                    enemyHp = enemyHp - (damage2 + 10);
                    Console.WriteLine("Результат: Условие выполнено! Нанесен усиленный урон: " + (damage2 + 10));
                }
            }

            // Checked before the opponent acts, so a finishing blow ends the duel with no
            // counterattack.
            if (enemyHp <= 0)
            {
                enemyHp = 0;
                Console.WriteLine(enemyName + " нокаутирован!");
                break;
            }

            // Обработка эффекта пропуска хода
            if (stunEffect == true)
            {
                Console.WriteLine(enemyName + " пропускает ход из-за эффекта атаки!");
                stunEffect = false;
            }
            else
            {
                // Шаг 3: Выбор типа атаки противника
                do
                {
                    Console.Write("\nВыберите тип атаки противника (1 - Уязвимость, 2 - Устойчивость, 3 - Обычный): ");
                    input = ReadNumber();
                } while (input != 1 && input != 2 && input != 3);

                // Шаг 4: Расчёт входящего урона
                switch (input)
                {
                    case 1:
                        // Double damage: 15 * 2 = 30 HP lost.
                        yourHp = yourHp - (enemyBaseDamage * 2);
                        Console.WriteLine("Расчёт: Уязвимость (" + weakness + ")! Урон удваивается (x2).");
                        break;
                    case 2:
                        // Resistance lowers incoming damage by 20 but never below zero. Since base
                        // damage is fixed at 15, the test 15 < 20 holds, so this choice always
                        // deals 0 and the else branch is not reached with the current values.
                        if (enemyBaseDamage < 20)
                        {
                            Console.WriteLine("Расчёт: Противник слишком слаб. Нанесено урона : 0.");
                        }
                        else
                        {
                            yourHp = yourHp - (enemyBaseDamage - 20);
                            Console.WriteLine("Расчёт: Устойчивость (" + resistance + ")! Урон уменьшается на 20.");
                        }
                        break;
                    case 3:
                        // Full base damage, 15 HP per hit.
                        yourHp = yourHp - enemyBaseDamage;
                        Console.WriteLine("Расчёт: Обычный тип! Урон наносится без изменений.");
                        break;
                }
            }

            // This check runs after the opponent's turn. A stunned turn leaves the player's HP
            // unchanged, so it cannot trigger then.
            if (yourHp <= 0)
            {
                yourHp = 0;
                Console.WriteLine(name + " нокаутирован!");
                break;
            }

            // Reached only while both sides are still standing, so the final round of a duel
            // prints no summary.
            Console.WriteLine("Итог раунда: " + name + " HP: " + yourHp + " | " + enemyName + " HP: " + enemyHp);
            round++;
        }

        // Раздел 4: Завершение
        Console.WriteLine("\n======================================================================");
        Console.WriteLine("=== ДУЭЛЬ ОКОНЧЕНА ===");
        // Relies on the clamp to 0 before each knockout break. If the entered HP is zero or below,
        // the loop never runs and the opponent wins.
        if (yourHp <= 0)
        {
            Console.WriteLine("Победитель: " + enemyName + "!");
        }
        else
        {
            Console.WriteLine("Победитель: " + name + "!");
        }
        Console.WriteLine("======================================================================");
    }

    // Reads a whole number, asking again after any other text; end of input still throws, as int.Parse did.
    static int ReadNumber()
    {
        string line;
        int value;
        // int.TryParse rejects null, empty lines, decimals and values outside the int range, so
        // each of these leads to the retry prompt; spaces around the number are accepted. The
        // assignment inside the condition keeps the raw line, so the null check below can tell end
        // of input apart from bad text.
        while (!int.TryParse(line = Console.ReadLine(), out value))
        {
            ArgumentNullException.ThrowIfNull(line);
            Console.Write("Введите целое число: ");
        }
        return value;
    }
}
