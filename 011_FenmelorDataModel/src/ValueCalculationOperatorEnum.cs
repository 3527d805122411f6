/*
 * The operator kinds that ILessonTT.OperatorType reports for value calculation.
 */
namespace Fenmelor.DataModel
{
    public enum ValueCalculationOperatorEnum
    {
        None,
        Equal,
        Sum,
        Multiply,
        Divide,
        Constant
    }
}
