// The wizard's key classes (StateKeys, ButtonKeys, ActionKeys, ...) are used throughout the program without a using of their namespace.
global using PeldeRel.Migration.Wizard.Interface;
