//----------------------------------------------------------------------
// Raised when a house ad image has been downloaded for a slot
//----------------------------------------------------------------------
public delegate void EventAdImage(string slotId);

// Raised when house ad data has been downloaded
public delegate void EventAdData();
