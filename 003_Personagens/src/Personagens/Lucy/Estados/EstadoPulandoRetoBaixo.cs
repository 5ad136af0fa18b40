/*
 * Runs a straight vertical jump for Lucy. On entry it marks her controllable and airborne, applies
 * only a vertical impulse plus gravity, and spawns a jump spark and sound. Each Update then
 * advances physics until she reaches the floor, where it switches to "Pousando" with a landing
 * spark and sound. The tuning values come from Constantes.Lucy and are looked up again on every
 * access.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoPulandoRetoBaixo : EstadoPersonagem
    {
        public EstadoPulandoRetoBaixo(Personagem personagem)
            : base("PulandoRetoBaixo", "Pular00Baixo", personagem)
        {
        }

        private float Gravidade { get { return Constantes.Lucy.Float("PulandoRetoBaixo.Gravidade"); } }
        private float ImpulsoVertical { get { return Constantes.Lucy.Float("PulandoRetoBaixo.ImpulsoVertical"); } }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Only aerial follow-ups are listed: air attacks, wall jumps and air defend.
            return new List<string> { "Especial2NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda", "DefenderNoAr" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;
            // A zero first argument gives no horizontal push, so the jump goes straight up.
            personagem.AplicarFisica(0, ImpulsoVertical, 0, 0, 0, Gravidade, true);
            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // Landing fires once Y reaches or passes AlturaChao, so a frame that overshoots the
            // floor still lands. Y itself is not clamped to the floor here.
            if (personagem.Posicao.Y >= telaLuta.Cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
