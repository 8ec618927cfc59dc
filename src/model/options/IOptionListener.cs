namespace com.garlator.model.options
{
    /// <summary>
    /// Methods to notify about the change in the options.
    /// </summary>
    public interface IOptionListener
	{
		/// <summary>Sound effects activated.</summary>
		void OnSFXOn();
		/// <summary>Sound effects deactivated.</summary>
		void OnSFXOff();
		/// <summary>Background music activated.</summary>
		void OnBGMOn();
		/// <summary>Background music deactivated.</summary>
		void OnBGMOff();
		/// <summary>Languaje setup when preparing the options.</summary>
		void OnLanguajeLoaded();
		/// <summary>Languaje was changed.</summary>
		void OnLanguajeChanged();
    }
}
