namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Encrypter used to encrypt and decrypt buffers to and from the
	/// server.
	/// </summary>
	public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);

	/// <summary>
	/// Handle notification of events relating to the saved game state.
	/// </summary>
	public interface OnStateLoadedListener
	{
		/// <summary>
		/// Called when the store requests that the version with the conflict should
		/// be replaced with the data in the buffer returned.
		///
		/// <p>Upon return of this method the data specified will be written to the
		/// conflict version, and the game will retry writing its version, which
		/// should now be successful</p>
		/// </summary>
		/// <param name="slot">The slot for which the conflict is being resolved.</param>
		/// <param name="localData">The data for the version whose save was initiated locally.</param>
		/// <param name="serverData">The data for the currently saved version on the server.</param>
		/// <returns>The byte[] that will be used to overwrite the data associated
		/// with this state key.</returns>
		byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);
		
		/// <summary>
		/// Called when a state is loaded from the network.  In the conflict case
		/// this will be called first with the local data, and then again with the
		/// updated data.
		/// </summary>
		/// <param name="success">
		/// True if the operation was successful.  
		///
		/// <p>Failures may be caused by the
		/// service being unavailable due to a network error or because authentication
		/// did not succeed.  When this happens, the data is not available for reading;
		/// however the <em>data</em> may be written when the client reconnects.
		/// Writes will be queued and sent to the application state once the client
		/// has reconnected.</p>
		/// 
		/// <p>As a result the data that is returned in this API <b>may not be current</b>
		/// so the application may choose to queue updates to the state and re-run the
		/// logic when this condition occurs.</p>
		/// </param>
		/// <param name="slot">The slot for which the data is being returned.</param>
		/// <param name="data">Te data associated with the slot (or <code>null</code> if
		/// the data failed to load. </param>
		void OnStateLoaded(bool success, int slot, byte[] data);
		
		/// <summary>
		/// Called when the data that was passed to update has been successfully
		/// uploaded to the network.  Note that write operations may be queued, so
		/// this may be called a while after the update was requested.
		/// </summary>
		/// <param name="success">
		/// True if the operation was successful.  
		///
		/// <p>Failures may be caused by the
		/// service being unavailable due to a network error or because authentication
		/// did not succeed.  When this happens, the data is not available for reading;
		/// however the <em>data</em> may be written when the client reconnects.
		/// Writes will be queued and sent to the application state once the client
		/// has reconnected.</p>
		/// 
		/// <p>As a result the data that is returned in this API <b>may not be current</b>
		/// so the application may choose to queue updates to the state and re-run the
		/// logic when this condition occurs.</p>
		/// </param>
		/// <param name="slot">The slot for which the data is being returned.</param>
		void OnStateSaved(bool success, int slot);	
	}
}
