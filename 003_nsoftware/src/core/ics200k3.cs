/*
 * Tracks a stack of nested names with a child count and a sibling counter at each depth. A push
 * bumps the counter at its depth, so the first element at a level gets position 1. A pop zeroes
 * the counter one level deeper, so the next element's children number from 1 again. f renders the
 * stack as a slash path.
 */
using System;

using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ics200k3
	{
		public void  a(System.String A_0)
		{
			if(depth == capacity)
			{
				capacity *= 2;
				System.String[] grownNames = new System.String[capacity];
				j2cs.ics200a.a(names, 0, grownNames, 0, depth);
				names = grownNames;
				int[] grownChildCounts = new int[capacity];
				j2cs.ics200a.a(childCounts, 0, grownChildCounts, 0, depth);
				childCounts = grownChildCounts;
				int[] grownPositions = new int[capacity];
				j2cs.ics200a.a(positions, 0, grownPositions, 0, depth);
				positions = grownPositions;
			}
			positions[depth]++;
			names[depth] = A_0;
			childCounts[depth] = 0;
			depth++;
		}
		public void  a()
		{
			// When the stack is full, depth equals capacity and there is no deeper counter to
			// clear.
			if(depth < capacity)
				positions[depth] = 0;
			--depth;
		}
		public void  a(int A_0)
		{
			value = A_0;
		}
		public int b()
		{
			return value;
		}
		public System.String c()
		{
			return names[depth - 1];
		}
		public System.String b(int A_0)
		{
			return names[A_0];
		}
		public void  c(int A_0)
		{
			childCounts[depth - 1] = A_0;
		}
		public void  d()
		{
			childCounts[depth - 1]++;
		}
		public int e()
		{
			return depth;
		}
		public System.String f()
		{
			System.String path = "";
			for(int index = 0; index < depth; index++)
			{
				// Unnamed levels show their position instead, so a name a and an empty name at
				// positions 1 and 2 give /a/[2].
				if(names[index].Length > 0)
					path = path + "/" + names[index];
				else
					path = path + "/[" + positions[index] + "]";
			}
			return path;
		}
		private System.String[] names = new System.String[16];
		private int[] childCounts = new int[16];
		private int[] positions = new int[16];
		private int capacity = 16;
		private int depth;
		private int value;
	}
}
