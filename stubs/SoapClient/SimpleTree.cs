// Stand-in for the third-party SimpleTree script: a value with an ordered list of child nodes.
using System.Collections.Generic;

public class SimpleTree<T>
{
	public T Value;
	public readonly SimpleTreeNodeList<T> Children = new SimpleTreeNodeList<T>();
	public SimpleTree(T value) { Value = value; }
}

public class SimpleTreeNodeList<T> : List<SimpleTree<T>>
{
	/// <summary>Adds a child node holding the value.</summary>
	public void Add(T value) { Add(new SimpleTree<T>(value)); }
}
