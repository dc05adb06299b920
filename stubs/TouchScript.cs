// Stand-in for the TouchScript library: its namespaces only, as nothing in them is called.
namespace TouchScript { }
namespace TouchScript.Gestures { }
