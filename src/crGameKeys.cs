/*
 * Keeps a list of named entries, each with a number and a text, looked up by name with optional
 * case-insensitive matching, and saves them to PlayerPrefs as one delimited string. Every lookup
 * goes through find, which sets a shared cursor (atIndex, currentKey, lastSearchSuccess); the
 * other methods read or change the entry under that cursor right after the search. add adds to an
 * existing entry's value, while setValue replaces it.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class crGameKeys{
	public List<crKeyVal> allKeys;
	/// <summary>
	/// atIndex is -1 when no entry is selected; otherwise currentKey is allKeys[atIndex].
	/// </summary>
	public int atIndex;
	public bool lastSearchSuccess;
	public crKeyVal currentKey;
	public bool caseSensitive;

	public crGameKeys(){
		allKeys = new List<crKeyVal>();
		atIndex = -1;
		lastSearchSuccess = false;
		caseSensitive = false;
	}

	/// <summary>
	/// index must be -1 or a valid position, because any other value makes the list indexer throw.
	/// </summary>
	public virtual void setSearchResults( bool result, int index ){
		lastSearchSuccess = result;
		atIndex = index;
		if( index == -1 ){
			currentKey = null;
		}else
			currentKey = allKeys[index];	
	}

	public virtual int find( string name ){
		string nm;
		crKeyVal ky;

		// The query is lowercased once and each stored name is lowercased in the loop, so "Gold"
		// matches "gold"; the first match wins.
		if( !caseSensitive ){
			name = name.ToLower();
		}

		for( int i = 0; i < keyCount(); i++ ){
			ky = allKeys[ i ];

			if( !caseSensitive )
				nm = ky.getName().ToLower();
			else
				nm = ky.getName();

			if( nm == name ){
				setSearchResults( true, i);
				return atIndex;
			}
		}

		setSearchResults( false, -1 );

		return atIndex;
	}

	public virtual bool save( string saveName ){
		string stack = string.Empty;
		if( allKeys == null || allKeys.Count == 0 ){
			PlayerPrefs.DeleteKey( saveName );
			return false;
		}

		foreach( crKeyVal key in allKeys ){
			// Each record is name~value~text, with "-" written for empty text so that load always
			// gets three fields; records are joined by "|", e.g. "gold~5~-|key~1~door".
			string addStr = key.getName() + "~" + key.getValuef() + "~" + ( key.getText() == string.Empty ? "-" : key.getText() );
			stack = stack != string.Empty ? stack + "|" + addStr : addStr;
		}

		PlayerPrefs.SetString( saveName, stack );
		return true;
	}

	public virtual bool load( string saveName ){
		// Clearing first leaves the set empty when nothing is stored under saveName.
		Clear();
		string stack = PlayerPrefs.GetString( saveName, string.Empty );
		if( stack == string.Empty ){
			return false;
		}

		string[] setStacks = stack.Split( "|"[0] );
		foreach( string loadStr in setStacks ){
			string[] loadItems = loadStr.Split( "~"[0] );
			// add moves currentKey to the added entry, and the setText on the next line relies on
			// that.
			add( loadItems[0], float.Parse( loadItems[1] ) );
			if( loadItems[2] != "-" )
				currentKey.setText( loadItems[2] );
		}
		return true;
	}



	public virtual int findByIndex( int id ){
		if( keyCount() == 0 )
			setSearchResults( false, -1 );
		else{
			// An id past the end selects the first entry.
			if( id >= keyCount() ) id = 0;
			setSearchResults( true, id );
		}

		return atIndex;
	}

	public virtual bool keyFound(){
		return lastSearchSuccess;
	}

	public virtual crKeyVal firstKey(){
		if( keyCount() > 0 )
			setSearchResults( true, 0 );
		else
			setSearchResults( false, -1 );	

		return currentKey;
	}

	public virtual crKeyVal lastKey(){
		if( keyCount() > 0 )
			setSearchResults( true, keyCount() -1 );
		else
			setSearchResults( false, -1 );	

		return currentKey;
	}

	public virtual void setText( string nm, string vl ){
		find( nm );
		if( keyFound() )
			currentKey.setText( vl );
		else{
			crKeyVal newKey = new crKeyVal( nm, 1, vl );
			allKeys.Add( newKey );
			// lastKey selects the new entry and marks the search as successful.
			currentKey = lastKey();
			atIndex = keyCount() -1;
		}
	}

	public virtual string getText( string nm ){
		find( nm );
		return ( !keyFound() )? string.Empty: currentKey.getText();
	}

	public virtual float getValuef( string nm ){
		// When matching ignores case and the name is already the current entry's, the search is
		// skipped; with caseSensitive on, find always runs.
		if( currentKey != null && !caseSensitive && currentKey.getName().ToLower() == nm.ToLower() ){
			return currentKey.getValuef();
		}else{
			find( nm );
			return ( !keyFound() )? 0: currentKey.getValuef();
		}
	}

	public virtual int getValue( string nm ){
		return ( int )getValuef( nm );
	}

	public virtual void setValue( string nm, float value ){
		find( nm );
		if( !keyFound() )
			add( nm, value );
		else
			currentKey.setValuef( value );
	}

	public virtual void add( string name, float value ){
		find( name );
		if( keyFound() )
			currentKey.addf( value );
		else{
			crKeyVal newKey = new crKeyVal( name, value );
			allKeys.Add( newKey );
			currentKey = lastKey();
			atIndex = keyCount() -1;
		}
	}

	public virtual int subtract( string name, int value ){
		if( find( name ) > -1 ){
			// If the entry holds more than value, it is reduced and the remainder returned;
			// otherwise the entry is removed and -1 returned. A missing name returns 0.
			if( currentKey.getValue() > value ){
				currentKey.subtract( value );
				return currentKey.getValue();
			}else{
				removeCurrentKey();
				return -1;
			}
		}else
			return 0;
	}

	public virtual void removeCurrentKey(){
		// The cursor stays at the same index, which now holds the following entry, or moves back
		// to the new last entry.
		allKeys.RemoveAt( atIndex );
		if( atIndex >= allKeys.Count )
			atIndex = allKeys.Count -1;
		if( allKeys.Count == 0 ){
			currentKey = null;
			atIndex = -1;
		}else
			currentKey = allKeys[ atIndex ];
	}

	public virtual void Clear(){
		allKeys.Clear();
		currentKey = null;
		atIndex = -1;
	}

	public virtual void remove( string name ){
		if( find( name ) > -1 )
			removeCurrentKey();

	}

	public virtual int keyCount(){
		return allKeys.Count;
	}

	public virtual bool doesHave( string name, int amt ){
		find( name );
		return ( keyFound()? currentKey.getValue() >= amt: false );
	}

	/// <summary>
	/// Gives true when the entry is missing or holds less than amt.
	/// </summary>
	public virtual bool doesNotHave( string name, int amt ){
		find( name );
		return !( keyFound()? currentKey.getValue() >= amt: false );
	}

	public virtual bool hasExactly( string name, float amt ){
		find( name );
		// Compares the floats for exact equality.
		return ( keyFound()? currentKey.getValuef() == amt: false );	
	}
}
