namespace Elrevia.Data { }
