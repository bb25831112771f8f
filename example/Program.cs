// Plays a game script's part: keeps a few keys, saves them and loads them into a new set.
crGameKeys keys = new crGameKeys();
keys.add( "Gold", 10 );
keys.add( "Gems", 3 );
keys.add( "gold", 5 );
keys.setText( "Quest", "find the sword" );
keys.subtract( "Gems", 1 );
System.Console.WriteLine( "has 15 gold: " + keys.doesHave( "Gold", 15 ) );
keys.save( "example" );

crGameKeys loaded = new crGameKeys();
loaded.load( "example" );
for( int i = 0; i < loaded.keyCount(); i++ ){
	loaded.findByIndex( i );
	System.Console.WriteLine( loaded.currentKey.getName() + " = " + loaded.currentKey.getValue() + " " + loaded.currentKey.getText() );
}
