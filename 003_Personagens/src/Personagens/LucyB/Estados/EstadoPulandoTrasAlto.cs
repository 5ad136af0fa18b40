/*
 * Handles LucyB's high backward jump. Entry leaves the ground with control kept, applies
 * horizontal and vertical impulse with this state's own gravity, and shows a jump spark and sound.
 * Each frame it advances physics until Y reaches the floor, then switches to Pousando with a
 * landing spark and sound. Air attacks, wall jumps and the air block are offered while airborne.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoPulandoTrasAlto : EstadoPersonagem
    {
        private float Gravidade { get { return Constantes.LucyB.Float("PulandoTrasAlto.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.LucyB.Float("PulandoTrasAlto.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.LucyB.Float("PulandoTrasAlto.ImpulsoVertical"); } }
        private float MultiplicadorDash { get { return Constantes.LucyB.Float("PulandoTrasAlto.MultiplicadorDash"); } }

        public EstadoPulandoTrasAlto(Personagem personagem) : base("PulandoTrasAlto", "Pular01Alto", personagem) { }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
						{
								new FalaEstado("014", 1)
						};
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial1NoAr",
                "TrafBaixoNoAr",
                "TrafFrenteNoAr",
                "TrafTrasNoAr",
                "TrafNoAr",
                "PuloParedeDaDireita",
                "PuloParedeDaEsquerda",
                "DefenderNoAr"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;

            float impulsoHorizontal = ImpulsoHorizontal;
            
            // && binds tighter than ||, so the multiplier applies whenever horizontal velocity
            // points opposite to the facing. Example: facing right with Velocidade.X -3, an
            // ImpulsoHorizontal of 4 and a MultiplicadorDash of 1.5 give 6.
            if (personagem.ViradoParaDireita && personagem.Velocidade.X < 0 || !personagem.ViradoParaDireita && personagem.Velocidade.X > 0)
                impulsoHorizontal *= MultiplicadorDash;

            personagem.AplicarFisica(impulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade);
            
            telaLuta.InserirSpark(new Pulo(personagem));

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Update returns early while Y is below AlturaChao. The jump ends on the first frame Y
            // reaches or passes the floor.
            if (personagem.Posicao.Y < cenario.AlturaChao)
                return;

            // The landing spark and sound are queued on the same frame as the switch to Pousando.
            personagem.ControladorEstados.TrocarEstado("Pousando");
            telaLuta.InserirSpark(new Pouso(personagem));
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
