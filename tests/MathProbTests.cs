/*
 * Tests MathProb by replaying its draws with an identically seeded Random, so each operation's
 * operands and answer can be predicted. It then checks how a guess is scored.
 */
using System;
using Xunit;
using WindowsApplication1;

namespace MathTime.Tests
{
	public class MathProbTests
	{
		[Fact]
		public void MakesEachOperationFromItsOperands()
		{
			for (int seed = 0; seed < 50; seed++)
			{
				// A Random with the same seed draws the colour, then the two raw operands.
				Random mirror = new Random(seed);
				mirror.Next(200); mirror.Next(200); mirror.Next(200);
				// At level 2 each raw operand is drawn from 0 to 10.
				int a = mirror.Next(11), b = mirror.Next(11);
				int a1 = Math.Max(1, a), b1 = Math.Max(1, b);

				MathProb add = new MathProb(new Random(seed), 1, 2);
				MathProb sub = new MathProb(new Random(seed), 2, 2);
				MathProb mul = new MathProb(new Random(seed), 3, 2);
				MathProb div = new MathProb(new Random(seed), 4, 2);
				Assert.Equal(new[] { a, b, a + b }, new[] { add.op1, add.op2, add.ans });
				// Subtraction is built backwards from a sum, so its answer is the first raw
				// operand and is never negative.
				Assert.Equal(new[] { a + b, b, a }, new[] { sub.op1, sub.op2, sub.ans });
				Assert.Equal(new[] { a, b, a * b }, new[] { mul.op1, mul.op2, mul.ans });
				// Division lifts zero operands to 1 and uses their product as the dividend, so it
				// divides exactly: raw 0 and 3 give 3 / 3 = 1.
				Assert.Equal(new[] { a1 * b1, b1, a1 }, new[] { div.op1, div.op2, div.ans });
				Assert.Equal(sub.op1 + " - " + sub.op2 + " = ?", sub.ToString());

				MathProb any = new MathProb(new Random(seed), 5, 2);
				// All four candidates are evaluated eagerly, so the division entry needs a guard
				// against a zero divisor when another operation was drawn.
				int[] answers = { any.op1 + any.op2, any.op1 - any.op2, any.op1 * any.op2, any.op2 == 0 ? -1 : any.op1 / any.op2 };
				Assert.Equal(any.ans, answers["+-*/".IndexOf(any.opChar)]);
			}
			MathProb placed = new MathProb(new Random(1), 1, 1);
			placed.SetPosition(30, 40);
			Assert.Equal(new[] { 30, 40 }, new[] { placed.X, placed.Y });
		}

		[Fact]
		public void ChecksAGuess()
		{
			MathProb p = new MathProb(new Random(3), 1, 2);
			Assert.Equal(0, p.checkGuess(p.ans + 1));
			Assert.True(p.isguess);
			Assert.False(p.solved);
			Assert.Equal(1, p.checkGuess(p.ans));
			Assert.True(p.solved);
			Assert.Equal(p.ans, p.guess);
		}

		[Fact]
		public void OnlyLeadingDigitsArePartlyRight()
		{
			MathProb p = new MathProb(new Random(3), 3, 30);
			p.ans = 123;
			// Against 123, the prefixes 12 and 1 score 2, while 23 and 3, which match only from
			// the end, score 0.
			Assert.Equal(2, p.checkGuess(12));
			Assert.Equal(2, p.checkGuess(1));
			Assert.Equal(0, p.checkGuess(23));
			Assert.Equal(0, p.checkGuess(3));
			Assert.False(p.solved);
		}
	}
}
