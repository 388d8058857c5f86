/// <summary>
/// Holds two values set in the constructor; only the class can change them.
/// </summary>
public class Tuple<T1, T2> {

	public T1 first { get; private set; }
	public T2 second { get; private set; }

	public Tuple(T1 first, T2 second) {
		this.first = first;
		this.second = second;
	}

}
