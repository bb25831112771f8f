/*
 * Checks crGameKeys through xUnit facts grouped by area. Each fact builds a fresh set, so no key
 * state carries between facts, and the two save facts use different save names. The expectations
 * show names matching regardless of case unless caseSensitive is set.
 */
using Xunit;

public class CountingTests{
	[Fact]
	public void addMergesAcrossCaseAndSetValueSetsOrAdds(){
		crGameKeys keys = new crGameKeys();
		keys.add( "Gold", 5 );
		// Merges into Gold despite the case: 5 + 1.5 = 6.5, which getValue truncates to 6.
		keys.add( "gold", 1.5f );
		keys.setValue( "Wood", 3 );
		keys.setValue( "Gems", 2 );
		// A repeated setValue replaces 2 with 4 instead of adding.
		keys.setValue( "Gems", 4 );
		Assert.Equal( 6.5f, keys.getValuef( "GOLD" ) );
		Assert.Equal( 6, keys.getValue( "Gold" ) );
		Assert.Equal( 3, keys.getValue( "Wood" ) );
		Assert.Equal( 4, keys.getValue( "Gems" ) );
		Assert.Equal( 3, keys.keyCount() );
	}
}

public class TextTests{
	[Fact]
	public void setTextMakesOrUpdatesAKey(){
		crGameKeys keys = new crGameKeys();
		keys.setText( "Quest", "find the sword" );
		Assert.Equal( 1, keys.getValue( "Quest" ) );
		keys.add( "Gold", 5 );
		keys.setText( "gold", "coins" );
		Assert.Equal( "coins", keys.getText( "Gold" ) );
		Assert.Equal( "find the sword", keys.getText( "Quest" ) );
		Assert.Equal( "", keys.getText( "Wood" ) );
	}
}

public class FindingTests{
	[Fact]
	public void findByNameAndIndex(){
		crGameKeys keys = new crGameKeys();
		Assert.Null( keys.firstKey() );
		keys.add( "Gold", 5 );
		keys.add( "Gems", 2 );
		Assert.Equal( 1, keys.find( "GEMS" ) );
		Assert.True( keys.keyFound() );
		// Index 7 is past both keys, yet the result is 0 and currentKey lands on Gold.
		Assert.Equal( 0, keys.findByIndex( 7 ) );
		Assert.Equal( "Gold", keys.currentKey.getName() );
		Assert.Equal( "Gold", keys.firstKey().getName() );
		Assert.Equal( "Gems", keys.lastKey().getName() );
	}

	[Fact]
	public void caseSensitiveLookupsKeepTheirOwnKeys(){
		crGameKeys keys = new crGameKeys();
		// Set before adding, so Gold and gold stay apart: Gold gets 5 + 1 = 6, gold gets 1, and
		// GOLD matches neither.
		keys.caseSensitive = true;
		keys.add( "Gold", 5 );
		keys.add( "gold", 1 );
		keys.add( "Gold", 1 );
		Assert.Equal( 1, keys.getValue( "gold" ) );
		Assert.Equal( 6, keys.getValue( "Gold" ) );
		Assert.Equal( 0, keys.getValue( "GOLD" ) );
	}
}

public class SpendingTests{
	[Fact]
	public void subtractRemoveAndClear(){
		crGameKeys keys = new crGameKeys();
		keys.add( "Gold", 5 );
		keys.add( "Gems", 2 );
		keys.add( "Wood", 1 );
		Assert.Equal( 2, keys.subtract( "Gold", 3 ) );
		// Spending a key to exactly zero returns -1, not 0, and doesHave then fails even for 0.
		Assert.Equal( -1, keys.subtract( "Gems", 2 ) );
		Assert.False( keys.doesHave( "Gems", 0 ) );
		keys.remove( "Wood" );
		Assert.Equal( 1, keys.keyCount() );
		Assert.Equal( 2, keys.getValue( "Gold" ) );
		keys.Clear();
		Assert.Equal( 0, keys.keyCount() );
	}

	[Fact]
	public void removeAndSubtractOfAMissingNameChangeNothing(){
		crGameKeys keys = new crGameKeys();
		keys.add( "Gold", 5 );
		keys.add( "Gems", 2 );
		keys.remove( "Wood" );
		// A missing name returns 0, unlike a key spent to zero.
		Assert.Equal( 0, keys.subtract( "Wood", 1 ) );
		Assert.Equal( 2, keys.keyCount() );
		Assert.Equal( 5, keys.getValue( "Gold" ) );
		Assert.Equal( 2, keys.getValue( "Gems" ) );
	}
}

public class CheckTests{
	[Fact]
	public void doesHaveDoesNotHaveAndHasExactly(){
		crGameKeys keys = new crGameKeys();
		keys.add( "Gold", 5 );
		Assert.True( keys.doesHave( "Gold", 5 ) );
		Assert.False( keys.doesHave( "Gold", 6 ) );
		Assert.False( keys.doesNotHave( "Gold", 5 ) );
		Assert.True( keys.doesNotHave( "Wood", 1 ) );
		Assert.True( keys.hasExactly( "Gold", 5 ) );
		Assert.False( keys.hasExactly( "Gold", 4 ) );
	}
}

public class SaveLoadTests{
	[Fact]
	public void saveThenLoadRoundTrips(){
		crGameKeys keys = new crGameKeys();
		keys.add( "Gold", 5 );
		keys.setText( "Quest", "find the sword" );
		keys.add( "Speed", 1 );
		// Speed becomes 1 + 1.5 = 2.5, so the fraction must survive saving.
		keys.add( "Speed", 1.5f );
		Assert.True( keys.save( "roundTrip" ) );
		crGameKeys loaded = new crGameKeys();
		Assert.True( loaded.load( "roundTrip" ) );
		Assert.Equal( 3, loaded.keyCount() );
		Assert.Equal( 2.5f, loaded.getValuef( "Speed" ) );
		Assert.Equal( 5, loaded.getValue( "Gold" ) );
		Assert.Equal( "", loaded.getText( "Gold" ) );
		// Quest, made only by setText, reloads with value 1 and its text.
		Assert.Equal( 1, loaded.getValue( "Quest" ) );
		Assert.Equal( "find the sword", loaded.getText( "Quest" ) );
	}

	[Fact]
	public void saveOfAnEmptySetDeletesThePreference(){
		crGameKeys keys = new crGameKeys();
		keys.add( "Gold", 5 );
		keys.save( "emptied" );
		keys.Clear();
		// Saving after Clear returns false, and loading that name then fails too, so the earlier
		// Gold save is gone.
		Assert.False( keys.save( "emptied" ) );
		Assert.False( new crGameKeys().load( "emptied" ) );
	}
}
