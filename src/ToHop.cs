/*
 * Lists every k-element combination of 1..n in increasing order by backtracking. main resets the
 * fields and returns a new list. For k outside 0..n it logs a message and returns an empty list.
 * For k = 2 and n = 3 it yields 1,2 then 1,3 then 2,3. ToString puts a comma after every element,
 * so it gives "1,3,".
 */
using System.Collections.Generic;
using UnityEngine;

public class ToHop 
{
	public List<ToHop.ToHopOutPut> main(int k, int n)
	{
        this.k = k;
        this.n = n;
        this.a = new int[n + 1];
        this.output = new List<ToHop.ToHopOutPut>();
        this.toHop();
        return this.output;
    }

	private void printResult()
	{
        ToHop.ToHopOutPut toHopOutPut = new ToHop.ToHopOutPut();
        for (int i = 1; i <= this.k; i++)
		{
            toHopOutPut.outputInner.Add(this.a[i]);
		}
        this.output.Add(toHopOutPut);
	}

	private void backtrack(int i)
	{
		// Values start one past the previous position, which a[0] = 0 seeds as 1. They stop at n -
		// k + i, leaving room for the later positions. With n = 3, k = 2 and i = 1, j runs from 1
		// to 2.
		for (int j = this.a[i - 1] + 1; j <= this.n - this.k + i; j++)
		{
			this.a[i] = j;
			if (i == this.k)
			{
                this.total++;
				this.printResult();
			}
			else
			{
                this.backtrack(i + 1);
			}
		}
	}

	private void toHop()
	{
		if (k >= 0 && k <= n)
		{
			this.a[0] = 0;
			// k = 0 has one combination, the empty one.
			if (this.k == 0)
			{
				this.printResult();
			}
			else
			{
				this.backtrack(1);
			}
		}
		else
		{
			Debug.Log("Loi: khong thoa dieu kien 0<=k<=n ");
		}
	}

	private int[] a;

    private int k;

    private int n;

    private int total;

    private List<ToHop.ToHopOutPut> output = new List<ToHop.ToHopOutPut>();

    public class ToHopOutPut
	{
		public override string ToString()
		{
			string text = string.Empty;
			foreach (int element in this.outputInner)
			{
				text = text + element + ",";
			}
			return text;
		}

		public List<int> outputInner = new List<int>();
	}
}
