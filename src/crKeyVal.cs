/// <summary>
/// Holds one named entry with a float amount and a text that defaults to empty, and is marked
/// serializable. getValue truncates the float toward zero, so 2.9 reads as 2 and -1.5 as -1.
/// </summary>
[System.Serializable]
public class crKeyVal{
	public string name;
	public float value;
	public string text;

	public crKeyVal( string nm, float vl ) : this( nm, vl, string.Empty ){
	}

	public crKeyVal( string nm, float vl, string tx ){
		name = nm;
		value = vl;
		text = tx;
	}

	public virtual string getName(){
		return name;
	}

	public virtual int getValue(){
		return ( int )value;
	}

	public virtual float getValuef(){
		return value;
	}

	public virtual void setValuef( float vl ){
		value = vl;
	}

	public virtual void addf( float vl ){
		value += vl;
	}

	public virtual void subtract( int vl ){
		value -= vl;
	}

	public virtual string getText(){
		return text;
	}

	public virtual void setText( string tx ){
		text = tx;
	}
}
