namespace GoogleMobileAds.Api {

    /// <summary>
    /// Values for indicating a user's gender.
    /// </summary>
    public enum Gender {

        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female
    };
}
