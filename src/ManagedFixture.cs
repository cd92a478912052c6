/*
 * Pairs a Fixture with a date and association id; the default constructor sets DateTime.MinValue,
 * zero and a new Fixture, so the fixture starts non-null.
 */
using System;

public class ManagedFixture
{
    public DateTime date;
    public int associationid;
    public Fixture fixture;

    public ManagedFixture()
    {
        date = DateTime.MinValue;
        associationid = 0;
        fixture = new Fixture();
    }

    public ManagedFixture(DateTime date, int assoc, Fixture fixture)
    {
        this.date = date;
        associationid = assoc;
        this.fixture = fixture;
    }
}
